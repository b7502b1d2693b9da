// Part of the Unity stand-in: sends Unity's messages (Awake, Update, OnApplicationPause...) to the methods so named, found by reflection, private ones included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags AnyInstanceMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>
        /// Calls the target's method of that name taking that many arguments, if it has one (declared
        /// on its class or a base class). An exception it throws is logged as an error, as Unity does.
        /// </summary>
        internal static void Send(object target, string methodName, params object[] args)
        {
            var method = Find(target.GetType(), methodName, args.Length);
            if (method is null)
            {
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException);
            }
        }

        private static MethodInfo Find(Type type, string methodName, int argumentCount)
        {
            var key = (type, methodName, argumentCount);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (var declaring = type; found is null && declaring != null && declaring != typeof(Object); declaring = declaring.BaseType)
            {
                foreach (var method in declaring.GetMethods(AnyInstanceMethod))
                {
                    if (method.Name == methodName && !method.IsGenericMethodDefinition && method.GetParameters().Length == argumentCount)
                    {
                        found = method;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }
    }
}
