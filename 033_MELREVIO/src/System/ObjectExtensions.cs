/*
 * Serializes any object to XML with XmlSerializer for its runtime type, either as is or with all
 * whitespace removed.
 */
using System;
// ReSharper disable CheckNamespace
namespace System
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// //获取序列
        /// </summary>
        /// <param name="originalObject"></param>
        /// <returns></returns>
        public static string ToXmlPrintString(this object originalObject)
        {
            // A null object throws here at GetType.
            var str = Serializer(originalObject.GetType(), originalObject);
            // Strips every space, tab and line break, including inside text: <a>hi there</a>
            // becomes <a>hithere</a>.
            return str.Replace("\n", "").Replace(" ", "").Replace("\t","").Replace("\r","");
        }
        public static string ToXmlString(this object originalObject)
        {
            return Serializer(originalObject.GetType(), originalObject);
        }
        /// <summary>
        /// Serializes into memory and rethrows InvalidOperationException unchanged.
        /// </summary>
        private static string Serializer(Type type, object obj)
        {
            var ms = new System.IO.MemoryStream();
            var serializer = new System.Xml.Serialization.XmlSerializer(type);
            try
            {
                serializer.Serialize(ms, obj);
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            // Rewinding to the start is required, or ReadToEnd would return an empty string.
            ms.Position = 0;
            var sr = new System.IO.StreamReader(ms);
            var myStr = sr.ReadToEnd();
            sr.Dispose();
            ms.Dispose();
            return myStr;
        }
    }
}
