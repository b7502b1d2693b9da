using System;

namespace Pelsara.Framework.TweakPanel
{
    /// <summary>
    /// Marks a parameterless method, public or private, as an action of the tweak panel.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class TweakActionAttribute : Attribute { }
}
