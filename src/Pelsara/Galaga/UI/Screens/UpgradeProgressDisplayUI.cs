/*
 * Draws a row of level blocks as sprites and places particle effects on them. SetBlockAmount
 * rebuilds the row from a template object. SetProgress, SetProjectedProgress and Blink each store
 * one value and then repaint every block from all three. ShowReadyEffect and ShowUpgradeEffect
 * move one reused effect instance onto the block for the projected or current level, so those
 * values must be set first.
 */
using Pelsara.Galaga.Gameplay.Effect;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    public class UpgradeProgressDisplayUI : MonoBehaviour
    {
        /// <summary>
        /// Template block, kept hidden except while clones are made, so the clones start out
        /// active.
        /// </summary>
        [SerializeField]
        GameObject spriteObject = null;

        [SerializeField]
        Sprite defaultSprite = null;

        [SerializeField]
        Sprite defaultLightSprite = null;

        [SerializeField]
        Sprite progressSprite = null;

        [SerializeField]
        Sprite projectedProgressSprite = null;

        [SerializeField]
        ParticleController upgradeEffectPrefab = null;

        [SerializeField]
        ParticleController readyEffectPrefab = null;

        /// <summary>
        /// No block exists until SetBlockAmount replaces this value and builds the row.
        /// </summary>
        int blockAmount = 10;
        List<Image> blocks = new List<Image>();

        int progress;
        int projectedProgress;
        bool blink;

        ParticleController upgradeEffect;
        ParticleController readyEffect;

        /// <summary>
        /// Resets both progress values to 0, so callers must set them again after a rebuild.
        /// </summary>
        void CreateBlocks()
        {
            spriteObject.SetActive(true);
            for (int i = 0; i < blockAmount; i++)
            {
                GameObject go = Instantiate(spriteObject);
                go.transform.SetParent(transform, false);
                blocks.Add(go.GetComponent<Image>());

                blocks[blocks.Count - 1].sprite = defaultSprite;
            }

            progress = 0;
            projectedProgress = 0;

            spriteObject.SetActive(false);

            CreateEffects();
        }

        /// <summary>
        /// Effect instances are made again on each rebuild and start in the stopped state.
        /// </summary>
        void CreateEffects()
        {
            upgradeEffect = Instantiate(upgradeEffectPrefab).GetComponent<ParticleController>();
            readyEffect = Instantiate(readyEffectPrefab).GetComponent<ParticleController>();

            upgradeEffect.transform.SetParent(transform, false);
            readyEffect.transform.SetParent(transform, false);

            upgradeEffect.Stop();
            readyEffect.Stop();
        }

        /// <summary>
        /// Needs projectedProgress of at least 1; a value of 1 puts the effect on block 0.
        /// </summary>
        public void ShowReadyEffect()
        {
            readyEffect.Stop();
            readyEffect.transform.SetParent(blocks[projectedProgress - 1].transform, false);
            readyEffect.Play();
        }
        /// <summary>
        /// Needs progress between 1 and the block count.
        /// </summary>
        public void ShowUpgradeEffect()
        {
            upgradeEffect.Stop();
            upgradeEffect.transform.SetParent(blocks[progress - 1].transform, false);
            upgradeEffect.Play();
        }

        void DeleteBlocks()
        {
            for (int i = blocks.Count - 1; i >= 0; i--)
            {
                Destroy(blocks[i].gameObject);
            }

            blocks.Clear();
        }

        /// <summary>
        /// Deletes before creating, so calling it again replaces the row instead of adding to it.
        /// </summary>
        public void SetBlockAmount(int amount)
        {
            blockAmount = amount;
            DeleteBlocks();
            CreateBlocks();
        }

        public void SetProgress(int progress)
        {
            this.progress = progress;
            UpdateProgress();
        }

        public void SetProjectedProgress(int projectedProgress)
        {
            this.projectedProgress = projectedProgress;
            UpdateProgress();
        }

        public void Blink(bool blink)
        {
            this.blink = blink;
            UpdateProgress();
        }

        /// <summary>
        /// Blocks below progress get progressSprite. Blocks from progress up to projectedProgress
        /// minus one get projectedProgressSprite while blink is on and the default sprite while it
        /// is off. All other blocks get defaults. For example, with 10 blocks, progress 3 and
        /// projected 4, blocks 0 to 2 are filled and block 3 alternates. When projected is not
        /// above progress, no block blinks.
        /// </summary>
        void UpdateProgress()
        {
            for (int i = blocks.Count - 1; i >= 0; i--)
            {
                if (i <= projectedProgress - 1 && i > progress - 1)
                {
                    if (blink)
                        blocks[i].sprite = projectedProgressSprite;
                    else
                        blocks[i].sprite = GetDefaultSprite(i);
                }

                else if (i <= progress - 1)
                    blocks[i].sprite = progressSprite;

                else
                    blocks[i].sprite = GetDefaultSprite(i);
            }
        }

        /// <summary>
        /// Alternates by index: odd blocks get the light sprite and even blocks get the plain one.
        /// </summary>
        Sprite GetDefaultSprite(int index)
        {
            if (index % 2 == 1)
                return defaultLightSprite;

            return defaultSprite;
        }
    }
}
