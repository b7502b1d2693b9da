using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mindscape.Raygun4Unity
{
    /// <summary>
    /// When utilizing <see cref="SimpleJson"/>, objects which are to be serialized must be converted into a form containing only primitive objects
    /// and collections. The <see cref="IJsonSerializerStrategy"/> decides how non-primitive and generic object fields are handled; this means
    /// <see cref="IJsonSerializerStrategy"/> instances are responsible for deciding how to serialize an unknown class, as <see cref="SimpleJson"/>'s
    /// primary role is to serialize interface models into a format which can be parsed by most JSON endpoints.
    /// <example>
    ///     Usage:
    ///     <code>
    ///         //Serializing a class instance
    ///         var testObj = new SomeClass();
    ///         string serializedObject = SimpleJson.SerializeObject(testObj, currentJsonSerializerStrategy);
    ///     </code>
    /// </example>
    /// </summary>
    [GeneratedCode("simple-json", "1.0.0")]
    public interface IJsonSerializerStrategy
    {
        /// <summary>
        /// During serialization, the <see cref="SimpleJson"/> serializer calls this method for any values which are not a primitive object or a collection of such,
        /// and the current object is not one of the following possible object types: null, IDictionary, IEnumerable, boolean, or a number.
        /// IE: If we have an instance of Vector3 which has properties such as:
        /// <code>X..... Y..... Z.....</code>
        /// These values will not get serialized by <see cref="SimpleJson"/> and are passed off to the current <see cref="IJsonSerializerStrategy"/>.
        /// 
        /// Implementers of <see cref="IJsonSerializerStrategy"/> may extend and override this method as needed for their specific serialization needs.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Need to support .NET 2")]
        bool TrySerializeNonPrimitiveObject(object input, out object output);

        /// <summary>
        /// During deserialization, the <see cref="SimpleJson"/> serializer calls this method for any values which are not a primitive object or a collection of such.
        /// 
        /// Implementers of <see cref="IJsonSerializerStrategy"/> may extend and override this method as needed for their specific deserialization needs.
        /// </summary>
        object DeserializeObject(object value, Type type);
    }
}
