using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// Scriptable object that holds audio clip groups
    /// </summary>
    [CreateAssetMenu]
    public class AudioLibrary : ScriptableObject
    {
        /// <summary>
        /// Fallback library searched when a name is not found here, so chains of libraries can
        /// share and override groups.
        /// </summary>
        [SerializeField] private AudioLibrary parentLibrary;

        /// <summary>
        /// May be null after deserialization, so every accessor below creates an empty list before
        /// use.
        /// </summary>
        [SerializeField] private List<AudioClipGroup> groups;

        /// <summary>
        /// The groups this library has
        /// </summary>
        public List<AudioClipGroup> Groups
        {
            get
            {
                if (groups == null)
                {
                    groups = new List<AudioClipGroup>();
                }
                return groups;
            }
        }

        /// <summary>
        /// Fetches an audio context based on the name.
        /// Also checks the parent library if it exists.
        /// </summary>
        /// <param name="name">The name of the group to check.</param>
        /// <returns>A random context within the group.</returns>
        public AudioContext GetAudioClip(string name)
        {
            if (groups == null)
            {
                groups = new List<AudioClipGroup>();
            }

            // The lookup already walks the parent chain, so a null here means no library in the
            // chain has a usable group.
            AudioClipGroup group = GetClipGroup(name);

            if (group != null)
                return group.GetRandomContext();
            else
                return null;
        }

        /// <summary>
        /// Fetches an audio clip group based on the name.
        /// Also checks the parent library if it exists.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The audio clip group.</returns>
        public AudioClipGroup GetClipGroup(string name)
        {
            if (groups == null)
            {
                groups = new List<AudioClipGroup>();
            }

            for (int i = 0; i < groups.Count; i++)
            {
                // Groups with no contexts are skipped, so an empty local group with the same name
                // does not hide a filled one in the parent.
                if (groups[i].Name == name && groups[i].Contexts.Count > 0)
                {
                    return groups[i];
                }
            }

            if (parentLibrary != null)
            {
                // Recurses up the chain; a library that names itself, directly or through a cycle,
                // as parent would recurse without end.
                return parentLibrary.GetClipGroup(name);
            }

            return null;
        }

        /// <summary>
        /// Determines whether a group exists with the specified ID.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public bool ContainsID(string id)
        {
            // Unlike GetClipGroup, this checks only this library's own groups and ignores the
            // parent library.
            if (groups == null)
            {
                groups = new List<AudioClipGroup>();
            }

            for (int i = 0; i < groups.Count; i++)
            {
                if (groups[i].ID == id)
                    return true;
            }

            return false;
        }
    }
}
