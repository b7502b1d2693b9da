using System;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Marks a class whose [TweakAction] methods an ITweakPanelService lists.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TweakableClassAttribute : Attribute { }
}
