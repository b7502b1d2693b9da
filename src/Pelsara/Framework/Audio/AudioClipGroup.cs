using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// A named set of audio contexts, one of which is picked at random each time it plays.
    /// </summary>
    [Serializable]
    public class AudioClipGroup
    {
        [SerializeField] private string name;
        [SerializeField] private string id;
        [SerializeField] private List<AudioContext> contexts;

        public string Name { get { return name; } }

        public string ID { get { return id; } }

        public List<AudioContext> Contexts
        {
            get
            {
                if (contexts == null)
                {
                    contexts = new List<AudioContext>();
                }
                return contexts;
            }
        }

        /// <summary>
        /// A random context of the group, or null when the group has none.
        /// </summary>
        public AudioContext GetRandomContext()
        {
            if (Contexts.Count == 0)
            {
                return null;
            }
            return contexts[UnityEngine.Random.Range(0, contexts.Count)];
        }
    }
}
