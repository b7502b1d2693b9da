/*
 * Reads JSON text into objects by reflection and writes objects back out as JSON. Load fetches the
 * TextAsset, FromJson creates the instance, and Populate walks the JSON object. For each property,
 * Populate finds the field by name through the base classes and converts the value to the field's
 * type with Convert, which recurses into nested objects, arrays and lists. After that, FillEmpty
 * replaces null serialized strings, arrays, lists and [Serializable] objects, and then
 * OnAfterDeserialize runs. Write mirrors this, emitting base-class fields first. MaxDepth caps the
 * nesting in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// Fills data objects from JSON files under Resources, as Unity's serializer fills an asset: fields are
    /// set by name (public ones and private [SerializeField] ones, base classes included), enums by name or
    /// number, sprites by name, nested objects and arrays in place; serialized fields the file leaves out
    /// keep their default, and null arrays, strings and nested objects become empty ones. ToJson writes the
    /// same fields back, for the save data.
    /// </summary>
    public static class ConfigLoader
    {
        /// <summary>
        /// DeclaredOnly limits each lookup to a single class, so callers walk BaseType themselves.
        /// This is what finds private fields declared in base classes, which one lookup on the
        /// derived type would miss.
        /// </summary>
        private const BindingFlags AnyInstanceField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Nested objects deeper than this are read as null, are not created by FillEmpty, and are
        /// written as JSON null. Arrays and lists do not add a level; only the objects inside them
        /// do.
        /// </summary>
        private const int MaxDepth = 10;

        /// <summary>
        /// The resource (a path under Resources, without extension) read as a new T; null when there is none.
        /// </summary>
        public static T Load<T>(string resourcePath) where T : class
        {
            // The class constraint lets the null from a missing resource pass through the cast.
            return (T)Load(typeof(T), resourcePath);
        }

        public static object Load(Type type, string resourcePath)
        {
            TextAsset asset = Resources.Load<TextAsset>(resourcePath);
            if (asset == null)
            {
                return null;
            }
            return FromJson(type, asset.text);
        }

        public static object FromJson(Type type, string json)
        {
            // The instance is created before Populate, so constructor field initializers survive
            // when the JSON omits a field. For example, AbilityConfig's abilityType stays
            // AbilityType.None.
            object target = CreateInstance(type);
            Populate(target, json);
            return target;
        }

        /// <summary>
        /// Sets the target's fields from the JSON object.
        /// </summary>
        public static void Populate(object target, string json)
        {
            // Comments are skipped and trailing commas are accepted. Other malformed JSON throws
            // from Parse before the target is touched. The document is disposed when the block
            // ends, so Convert copies every value out rather than keeping elements.
            using (JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                Populate(target, document.RootElement, 0);
            }
        }

        /// <summary>
        /// A root that is not an object, such as an array or a number, sets no fields, but it still
        /// goes through FillEmpty and the callback.
        /// </summary>
        private static void Populate(object target, JsonElement element, int depth)
        {
            if (element.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    // GetField is case-sensitive, so the key "AbilityName" does not match the
                    // field abilityName. An unknown key only logs a warning, and loading
                    // continues.
                    FieldInfo field = FindField(target.GetType(), property.Name);
                    if (field == null)
                    {
                        Debug.LogWarning("Config: " + target.GetType().Name + " has no field " + property.Name);
                        continue;
                    }
                    // The value sits one level below the target, hence depth + 1. If a key appears
                    // twice, the later value overwrites the earlier one.
                    field.SetValue(target, Convert(property.Value, field.FieldType, depth + 1));
                }
            }
            // This runs after the properties, so it only touches fields that are still null. For
            // example, an omitted array, or one given as JSON null, becomes a zero-length array.
            FillEmpty(target, depth);
            ISerializationCallbackReceiver receiver = target as ISerializationCallbackReceiver;
            if (receiver != null)
            {
                // The callback comes last, so the receiver sees no null serialized strings, arrays
                // or lists.
                receiver.OnAfterDeserialize();
            }
        }

        /// <summary>
        /// The target's serialized fields as indented JSON, in the form Populate reads back.
        /// </summary>
        public static string ToJson(object target)
        {
            // Disposing the writer at the end of the inner using flushes it. Only after that does
            // ToArray hold the whole output.
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                {
                    Write(writer, target, 0);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Write(Utf8JsonWriter writer, object value, int depth)
        {
            // Unity objects other than sprites are written as null, and so are values nested past
            // MaxDepth.
            if (value == null || (value is UnityEngine.Object && !(value is Sprite)) || depth > MaxDepth)
            {
                writer.WriteNullValue();
            }
            else if (value is string || value is Enum || value is Sprite)
            {
                // Enums are written by name, and Convert reads them back with a case-insensitive
                // Enum.Parse. An unnamed value such as 7 is written as "7", which Enum.Parse also
                // accepts. Sprites are written by their name.
                writer.WriteStringValue(value is Sprite ? ((Sprite)value).name : value.ToString());
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is float)
            {
                // Going through decimal writes the float's short form, so 0.1f comes out as 0.1
                // rather than 0.100000001490116.
                writer.WriteNumberValue((decimal)(float)value);
            }
            else if (value is double || value is decimal)
            {
                // The invariant culture keeps the locale out of the conversion.
                writer.WriteNumberValue(System.Convert.ToDecimal(value, CultureInfo.InvariantCulture));
            }
            else if (value.GetType().IsPrimitive)
            {
                // The remaining primitives, such as int, long and byte, are written as 64-bit
                // integers.
                writer.WriteNumberValue(System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            else if (value is IList)
            {
                // Arrays and List<T> both implement IList, so both take this branch.
                writer.WriteStartArray();
                foreach (object item in (IList)value)
                {
                    // Items keep the list's depth, matching Convert, which reads array items at
                    // the same depth as the array.
                    Write(writer, item, depth);
                }
                writer.WriteEndArray();
            }
            else
            {
                ISerializationCallbackReceiver receiver = value as ISerializationCallbackReceiver;
                if (receiver != null)
                {
                    // OnBeforeSerialize runs before any field is read, so values the receiver
                    // moves into serialized fields are written out.
                    receiver.OnBeforeSerialize();
                }
                writer.WriteStartObject();
                // The loop inserts each type at the front, from the concrete type up to just below
                // object. For class B : A, A's fields therefore come before B's.
                List<Type> types = new List<Type>();
                for (Type type = value.GetType(); type != null && type != typeof(object); type = type.BaseType)
                {
                    types.Insert(0, type);
                }
                foreach (Type type in types)
                {
                    foreach (FieldInfo field in type.GetFields(AnyInstanceField))
                    {
                        // Readonly and [NonSerialized] fields fail IsSerialized. Delegate-typed
                        // fields are skipped even when they are public.
                        if (IsSerialized(field) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                        {
                            writer.WritePropertyName(field.Name);
                            Write(writer, field.GetValue(value), depth + 1);
                        }
                    }
                }
                writer.WriteEndObject();
            }
        }

        /// <summary>
        /// Returns the first field with the name while walking from the concrete type up through
        /// its bases. A field in a derived class therefore hides a same-named field in its base. No
        /// serialization check is made here, so a private field without [SerializeField] is still
        /// set when its name appears in the JSON.
        /// </summary>
        private static FieldInfo FindField(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, AnyInstanceField);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        private static object Convert(JsonElement value, Type type, int depth)
        {
            if (value.ValueKind == JsonValueKind.Null)
            {
                // JSON null gives a value type its default, such as 0 for an int or false for a
                // bool. A reference type gets null, which FillEmpty may later replace.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                // A value that is not a string is kept as its raw JSON text, so 12 becomes "12"
                // and an object becomes its source text.
                return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
            }
            if (type.IsEnum)
            {
                if (value.ValueKind == JsonValueKind.Number)
                {
                    // A number maps straight to the enum, even if no member has that number. A
                    // string is matched to the member names ignoring case, and an unknown name
                    // throws.
                    return Enum.ToObject(type, value.GetInt64());
                }
                return Enum.Parse(type, value.GetString(), true);
            }
            if (type == typeof(bool))
            {
                // Accepts the true and false literals, or a string that bool.Parse accepts in any
                // letter case.
                return value.ValueKind == JsonValueKind.String ? bool.Parse(value.GetString()) : value.GetBoolean();
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string text = value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
                // Every number is parsed as a decimal, with exponents allowed, and ChangeType then
                // rounds it to the field's type. For example, 2.6 into an int gives 3, and 1e3
                // gives 1000. A value that does not fit, such as 300 for a byte, throws
                // OverflowException.
                return System.Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            if (type == typeof(Sprite))
            {
                return Sprite.Create(value.GetString());
            }
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();
                // The array is sized from the JSON and replaces whatever the field held.
                Array array = Array.CreateInstance(elementType, value.GetArrayLength());
                int index = 0;
                foreach (JsonElement item in value.EnumerateArray())
                {
                    array.SetValue(Convert(item, elementType, depth), index++);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elementType = type.GetGenericArguments()[0];
                // A new list replaces the old one. A JSON value that is not an array throws from
                // EnumerateArray.
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in value.EnumerateArray())
                {
                    list.Add(Convert(item, elementType, depth));
                }
                return list;
            }
            if (depth > MaxDepth)
            {
                // Past MaxDepth a nested object becomes null instead of being built.
                return null;
            }
            object target = CreateInstance(type);
            // The nested object goes through the same Populate, so its own FillEmpty and
            // OnAfterDeserialize run before it is assigned to the parent field.
            Populate(target, value, depth);
            return target;
        }

        private static object CreateInstance(Type type)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                // ScriptableObject instances are made with ScriptableObject.CreateInstance. The
                // parameterless generic overload is looked up by reflection and bound to the type
                // at run time.
                MethodInfo create = typeof(ScriptableObject).GetMethod("CreateInstance", Type.EmptyTypes).MakeGenericMethod(type);
                return create.Invoke(null, null);
            }
            // nonPublic is true, so a class with only a private parameterless constructor can
            // still be created. A type without any parameterless constructor throws
            // MissingMethodException.
            return Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// As Unity's serializer, leaves no serialized array, string or nested serializable object null.
        /// </summary>
        private static void FillEmpty(object target, int depth)
        {
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(AnyInstanceField))
                {
                    // Only null reference fields are filled. Values set from JSON or by a
                    // constructor stay as they are, and so do value types.
                    if (!IsSerialized(field) || field.GetValue(target) != null || field.FieldType.IsValueType)
                    {
                        continue;
                    }
                    Type fieldType = field.FieldType;
                    if (fieldType == typeof(string))
                    {
                        field.SetValue(target, "");
                    }
                    else if (fieldType.IsArray)
                    {
                        field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        field.SetValue(target, Activator.CreateInstance(fieldType));
                    }
                    else if (depth < MaxDepth && !fieldType.IsAbstract && fieldType.IsDefined(typeof(SerializableAttribute), false)
                        && !typeof(UnityEngine.Object).IsAssignableFrom(fieldType))
                    {
                        // Nested [Serializable] classes are created and filled recursively until
                        // MaxDepth. This also ends the recursion for a class that contains its own
                        // type. Unlike Convert, this path calls no OnAfterDeserialize on them.
                        // Abstract types and Unity objects stay null.
                        object nested = Activator.CreateInstance(fieldType, true);
                        FillEmpty(nested, depth + 1);
                        field.SetValue(target, nested);
                    }
                }
            }
        }

        private static bool IsSerialized(FieldInfo field)
        {
            // A field counts as serialized when it is public or marked [SerializeField], and it is
            // neither [NonSerialized] nor readonly. FillEmpty and Write use this rule.
            return (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                && !field.IsDefined(typeof(NonSerializedAttribute), false) && !field.IsInitOnly;
        }
    }
}
