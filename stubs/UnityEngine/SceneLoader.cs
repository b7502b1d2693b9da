// Part of the Unity stand-in: SceneLoader.SetField, which sets serialized fields by name as Unity's scene loader does.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneLoader
    {
        private const BindingFlags AnyInstanceField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Sets the field (public or private, declared on the target's class or a base class) to the
        /// value, converting between number types; returns the target.
        /// </summary>
        public static T SetField<T>(this T target, string fieldName, object value)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(fieldName, AnyInstanceField);
                if (field != null)
                {
                    if (value is IConvertible && field.FieldType.IsPrimitive && value.GetType() != field.FieldType)
                    {
                        value = Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture);
                    }
                    field.SetValue(target, value);
                    return target;
                }
            }
            throw new MissingFieldException(target.GetType().FullName, fieldName);
        }
    }
}
