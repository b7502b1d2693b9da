/*
 * Presents a reward box model. CreateInstance spawns it under a parent, SetVisual puts the
 * material matching a GachaVisual on every child mesh, and Update scrolls a reflection texture in
 * unscaled time. Opening shows an item parented to itemTransform while the open animation plays,
 * then plays the open idle clip. Close hides the item and any effect before playing the click
 * animation and invoking its callback. The shown item and particle controller are remembered only
 * so they can be deactivated later; they are never destroyed here.
 */
using System;
using System.Collections.Generic;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay.Effect;
using Pelsara.Framework.Routines;
using UnityEngine;

namespace Pelsara.Galaga.RewardBox
{
    public class RewardBoxVisual : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Inspector pairing of a GachaVisual with its material. GetMaterialFromVisual uses the
        /// first matching entry.
        /// </summary>
        [Serializable]
        private class VisualToMaterialEntry
        {
            public GachaVisual gachaVisual;
            public Material material;
        }

        private const string CLOSED_IDLE_CLIP_NAME = "RewardBoxClosedIdle";
        private const string OPEN_IDLE_CLIP_NAME = "RewardBoxOpenIdle";
        private const string OPEN_ANIMATION = "RewardBoxOpen";
        private const string CLOSE_CLICK_ANIMATION = "RewardBoxClick";
        private const string REFLECTION_TEXTURE_NAME = "_ReflectionTexture";

        /// <summary>
        /// Reflection texture scroll rates in UV units per second of unscaled time.
        /// </summary>
        private const float REFLECTION_SCROLL_X_SPEED = -0.15f;
        private const float REFLECTION_SCROLL_Y_SPEED = 0.05f;

        [SerializeField]
        private List<VisualToMaterialEntry> visualToMaterialEntries;

        [SerializeField]
        private Animation animation;

        [SerializeField]
        private Transform itemTransform;

        private GameObject shownItem;
        private ParticleController shownParticleController;

        private MeshRenderer[] meshRenderers;
        /// <summary>
        /// Filled on first access and cached, so mesh renderers added as children afterwards are
        /// not included.
        /// </summary>
        private MeshRenderer[] MeshRenderers
        {
            get
            {
                if(meshRenderers == null)
                    meshRenderers = GetComponentsInChildren<MeshRenderer>();

                return meshRenderers;
            }
        }

        private Vector2 textureOffset = new Vector2();

        public static RewardBoxVisual CreateInstance(GameObject rewardBoxPrefab, Transform parentTransform)
        {
            var instance = UnityEngine.Object.Instantiate(rewardBoxPrefab).GetComponent<RewardBoxVisual>();

            instance.transform.SetParent(parentTransform);
            instance.transform.localPosition = Vector3.zero;
            // The box is turned 90 degrees about Y relative to its parent, with local position and
            // scale reset.
            instance.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            instance.transform.localScale = Vector3.one;

            return instance;
        }

        public void SetVisual(GachaVisual gachaVisual)
        {
            var material = GetMaterialFromVisual(gachaVisual);
            AssignMaterial(material);
        }

        /// <summary>
        /// Linear search. When nothing matches, null is returned and SetVisual assigns it as
        /// sharedMaterial on every renderer.
        /// </summary>
        private Material GetMaterialFromVisual(GachaVisual gachaVisual)
        {
            for(int i = 0; i < visualToMaterialEntries.Count; i++)
            {
                if(visualToMaterialEntries[i].gachaVisual == gachaVisual)
                    return visualToMaterialEntries[i].material;
            }

            return null;
        }

        private void AssignMaterial(Material material)
        {
            for(int i = 0; i < MeshRenderers.Length; i++)
            {
                MeshRenderers[i].sharedMaterial = material;
            }
        }

        private void Update()
        {
            // Unscaled time keeps the reflection moving when timeScale is 0. The modulo wraps each
            // component within -1 to 1.
            textureOffset.x = (textureOffset.x + Time.unscaledDeltaTime * REFLECTION_SCROLL_X_SPEED) % 1;
            textureOffset.y = (textureOffset.y + Time.unscaledDeltaTime * REFLECTION_SCROLL_Y_SPEED) % 1;

            for(int i = 0; i < MeshRenderers.Length; i++)
            {
                // Reading renderer.material makes each renderer use its own material instance, so
                // the offset change stays on this box.
                MeshRenderers[i].material.SetTextureOffset(REFLECTION_TEXTURE_NAME, textureOffset);
            }
        }

        public void OpenInstantly()
        {
            // Sample applies the closed idle pose at once, before the open idle clip is requested.
            animation.Play(CLOSED_IDLE_CLIP_NAME);
            animation.Sample();
            animation.Play(OPEN_IDLE_CLIP_NAME, false, null);
        }

        public void CloseInstantly()
        {
            animation.Play(CLOSED_IDLE_CLIP_NAME, false, null);
        }

        /// <summary>
        /// The item is reparented, reset to the local origin and activated before the open
        /// animation runs. When the animation finishes, OpenAnimationFinished plays the open idle
        /// clip.
        /// </summary>
        public void OpenAndShowItem(GameObject item)
        {
            ResetItems();

            shownItem = item;
            shownItem.transform.SetParent(itemTransform);
            shownItem.transform.localPosition = Vector3.zero;
            shownItem.transform.localScale = Vector3.one;
            shownItem.transform.localRotation = Quaternion.identity;
            shownItem.SetActive(true);

            Routine.Start(animation.Play(OPEN_ANIMATION, false, OpenAnimationFinished), this);
        }

        /// <summary>
        /// The effect is parented to the box root rather than to itemTransform, and is remembered
        /// so ResetItems can deactivate it.
        /// </summary>
        public void PlayEffect(ParticleController particleController)
        {
            shownParticleController = particleController;

            shownParticleController.transform.SetParent(transform);
            shownParticleController.transform.localPosition = Vector3.zero;
            shownParticleController.transform.localScale = Vector3.one;
            shownParticleController.transform.localRotation = Quaternion.identity;
            shownParticleController.gameObject.SetActive(true);

            shownParticleController.PlayUnscaled();
        }

        /// <summary>
        /// Only deactivates; the references are kept, so calling this again does no harm.
        /// </summary>
        private void ResetItems()
        {
            if(shownItem != null)
                shownItem.SetActive(false);

            if(shownParticleController != null)
                shownParticleController.gameObject.SetActive(false);
        }

        private void OpenAnimationFinished()
        {
            Routine.Start(animation.Play(OPEN_IDLE_CLIP_NAME, false, null), this);
        }

        /// <summary>
        /// The callback runs after the click animation, once any item and effect have already been
        /// hidden.
        /// </summary>
        public void Close(Action OnClosed)
        {
            ResetItems();
            Routine.Start(animation.Play(CLOSE_CLICK_ANIMATION, false, OnClosed), this);
        }
    }
}
