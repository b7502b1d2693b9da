/*
 * Flags for tweak options where Default is 0 and ReadOnly is bit 1, so Default means no flag is
 * set.
 */
using System;

namespace Pelsara.Framework.TweakPanel
{
    [Flags]
    public enum TweakFlag
    {
        Default = 0,
        ReadOnly = 1
    }
}
