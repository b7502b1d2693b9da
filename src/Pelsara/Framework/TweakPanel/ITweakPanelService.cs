/*
 * Tweak panel contract: object instances are registered and unregistered, and named Action
 * callbacks are attached to a target object.
 */
using System;

namespace Pelsara.Framework.TweakPanel
{
    public interface ITweakPanelService
    {
        void RegisterTweakableObject(object instance);

        void UnregisterTweakableObject(object instance);

        void AddTweakAction(object target, Action action, string name);
    }
}
