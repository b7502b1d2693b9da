using System;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// The name components use for an AudioClipGroup set in their inspector.
    /// </summary>
    [Serializable]
    public class AudioGroup : AudioClipGroup { }
}
