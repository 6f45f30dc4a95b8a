/*
 * Adds helpers to every object: XML serialization to a string, a reflection-based deep copy, and
 * null-guarded property reads and action calls. Copy shallow-clones each reachable object with
 * MemberwiseClone and then replaces each non-primitive field with a recursive copy. A visited map
 * keyed by reference sends shared references and cycles to a single clone. Strings, primitive
 * values and BitmapImage fields stay shared with the original, and delegates reached by the copy
 * become null.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;
using System.Linq.Expressions;
using System.Windows.Media.Imaging;
using System.ArrayExtensions;

namespace System 
{
    public static class ObjectExtensions 
    {
        public static string ToXmlPrintString( this object originalObject )
        {
            // Removes every line break, tab and space, including spaces inside element text and
            // attribute values, to give a single-line form.
            return Serializer(originalObject.GetType(), originalObject).Replace("\n", "").Replace(" ", "").Replace("\t", "").Replace("\r", "");
        }

        public static string ToXmlString(this object originalObject )
        {
            return Serializer(originalObject.GetType(), originalObject);
        }

        /// <summary>
        /// Serializes into memory with XmlSerializer and reads the bytes back as text; an
        /// InvalidOperationException from the serializer is rethrown unchanged.
        /// </summary>
        private static string Serializer(Type type, object obj)
        {
            MemoryStream ms = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(type);
            try
            {
                xs.Serialize(ms, obj);
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            // Rewinds the stream so the reader starts at the first written byte.
            ms.Position = 0;
            StreamReader sr = new StreamReader(ms);
            string str = sr.ReadToEnd();
            sr.Dispose();
            ms.Dispose();
            return str;
        }


        /// <summary>
        /// Strings count as primitive, so they are shared and not cloned; decimal, DateTime and
        /// enums are not primitive here and go through the copy path.
        /// </summary>
        public static bool IsPrimitive(this Type type)
        {
            if (type == typeof(String)) return true;
            return (type.IsValueType & type.IsPrimitive);
        }

        public static object Copy( this object originalObject )
        {
            return InternalCopy(originalObject, new Dictionary<object, object>(new ReferenceEqualityComparer()));
        }
        /// <summary>
        /// Cached handle to the protected Object.MemberwiseClone, which gives a shallow copy of any
        /// object.
        /// </summary>
        private static readonly MethodInfo CloneMethod = typeof(Object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
        private static object InternalCopy(object originalObject, IDictionary<object, object> visited)
        {
            if (originalObject == null) return null;
            var typeToReflect = originalObject.GetType();
            if (IsPrimitive(typeToReflect)) return originalObject;
            // Returning the existing clone keeps shared references shared and stops endless
            // recursion on cycles.
            if (visited.ContainsKey(originalObject)) return visited[originalObject];
            if (typeof(Delegate).IsAssignableFrom(typeToReflect)) return null;
            var cloneObject = CloneMethod.Invoke(originalObject, null);
            // For arrays of non-primitive elements, each slot of the shallow clone is replaced by
            // a copy; arrays of primitives or strings keep the values MemberwiseClone already
            // copied.
            if (typeToReflect.IsArray)
            {
                if (IsPrimitive(typeToReflect.GetElementType()) == false)
                {
                    Array clonedArray = (Array) cloneObject;
                    clonedArray.ForEach((array, indices) => array.SetValue(InternalCopy(clonedArray.GetValue(indices), visited), indices));
                }
                
            }
            // The clone is registered before its fields are copied, so a field pointing back at
            // this object resolves to the clone.
            visited.Add(originalObject, cloneObject);
            CopyFields(originalObject, visited, cloneObject, typeToReflect);
            // GetFields on the derived type does not return private fields declared on base types,
            // so each base type is visited separately for them.
            RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect);
            return cloneObject;
        }




        private static void RecursiveCopyBaseTypePrivateFields(object originalObject, IDictionary<object, object> visited, object cloneObject, Type typeToReflect)
        {
            if (typeToReflect.BaseType != null)
            {
                RecursiveCopyBaseTypePrivateFields(originalObject, visited, cloneObject, typeToReflect.BaseType);
                CopyFields(originalObject, visited, cloneObject, typeToReflect.BaseType, BindingFlags.Instance | BindingFlags.NonPublic, info => info.IsPrivate);
            }
        }

        private static void CopyFields(object originalObject, IDictionary<object, object> visited, object cloneObject, Type typeToReflect, BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy, Func<FieldInfo, bool> filter = null)
        {
            foreach (FieldInfo fieldInfo in typeToReflect.GetFields(bindingFlags))
            {
                if (filter != null && filter(fieldInfo) == false) continue;
                // Primitive and string fields already hold the right value from MemberwiseClone,
                // and BitmapImage fields keep the original reference.
                if (IsPrimitive(fieldInfo.FieldType) == false && IsBitmapImage(fieldInfo.FieldType) == false)
                {
                    object originalFieldValue = fieldInfo.GetValue(originalObject);
                    object clonedFieldValue = InternalCopy(originalFieldValue, visited);
                    fieldInfo.SetValue(cloneObject, clonedFieldValue);
                }
            }
        }

        private static bool IsBitmapImage(Type type)
        {
            if (type == typeof(BitmapImage))
                return true;

            return false;
        }
        public static T Copy<T>(this T original)
        {
            return (T)Copy((Object)original);
        }

        /// <summary>
        /// Returns prop(t) for a non-null t, otherwise fallback; for example user.Value(u =&gt;
        /// u.Name, "") gives "" when user is null.
        /// </summary>
        public static TResult Value<T, TResult>(this T t, Func<T, TResult> prop, TResult fallback = default(TResult))
        {
            if (t != null)
                return prop(t);

            return fallback;
        }

        public static void Invoke<T>(this T t, Action<T> action) where T : class
        {
            if (t != null)
                action(t);
        }
    }

    /// <summary>
    /// Compares by identity, so two distinct objects whose Equals says equal still get separate
    /// clones.
    /// </summary>
    public class ReferenceEqualityComparer : EqualityComparer<Object>
    {
        public override bool Equals(object x, object y)
        {
            return x == y;
        }
        public override int GetHashCode(object obj)
        {
            if (obj == null) return 0;
            return obj.GetHashCode();
        }
    }
}
