/*
 * Builds model objects by reflection from rows of key/value pairs, each row becoming one new
 * instance of a type named by a string. Both builders walk the new object's public properties,
 * find a matching key in the row and hand the value to SetPropertyValue, which converts it by the
 * property's type name. When sub-model type names are given, any property whose type equals one of
 * them receives a fresh instance of that type, filled from the same row. ConvertModel copies
 * values between two existing objects by property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Model
{
    public static class ResolveHashTable
    {
        /// <summary>
        /// 用反射的方式，将HashTable内容赋值给对象
        /// </summary>
        /// <param name="mainModelAddress">模型地址，适用于将数据赋值到主对象上</param>
        /// <param name="modelAddressList">模型地址集合，适用于将数据赋值到主对象下的子属性对象上</param>
        /// <param name="dic">HashTable</param>
        public static ObservableCollection<T> CreateInstance<T>(string mainModelAddress, List<string> modelAddressList, Dictionary<object, object>[] dic)
        {
            // An empty row array gives an empty collection; each row adds exactly one element, in
            // row order.
            ObservableCollection<T> list = new ObservableCollection<T>();
            for (int i = 0; i < dic.Count(); i++)
            {
                // Type.GetType needs an assembly-qualified name unless the type lives in the
                // calling assembly or mscorlib; an unknown name returns null and CreateInstance
                // then throws. The type also needs a public parameterless constructor and must
                // cast to T.
                T t = (T)Activator.CreateInstance(Type.GetType(mainModelAddress));
                //获取实体类的属性集
                PropertyInfo[] pal = t.GetType().GetProperties();
                //如果要映射的实体的成员，在赋值对象中全部没有出现过
                if (modelAddressList.Count == 0)
                {
                    foreach (PropertyInfo pi in pal)
                    {
                        // The key looked up is the property name with its first character dropped,
                        // so property "_hotel_code" reads key "hotel_code" by an exact key lookup.
                        string propertyName = pi.Name.Substring(1, pi.Name.Length - 1);
                        if (dic[i].ContainsKey(propertyName))//为属性赋值
                        {
                            object value = dic[i][propertyName];
                            SetPropertyValue(pi, pi.PropertyType.ToString(), value, t);
                        }
                    }
                }
                else
                {
                    // The whole property walk repeats once per sub-model name, so plain properties
                    // are written again on every pass with the same row values.
                    foreach (string modeladdress in modelAddressList)
                    {
                        // One sub-object is made per name and per row; if no property has its
                        // type, it is created and then dropped.
                        object instance1 = Activator.CreateInstance(Type.GetType(modeladdress));
                        var type = instance1.GetType();

                        foreach (PropertyInfo pi in pal)
                        {
                            if (type == pi.PropertyType)
                            {
                                // The sub-object is attached before it is filled, which works
                                // because the property holds the same reference; two properties of
                                // this type would share one instance.
                                pi.SetValue(t, instance1, null);
                                PropertyInfo[] proInfo = type.GetProperties();
                                foreach (PropertyInfo info in proInfo)
                                {
                                    foreach (KeyValuePair<object, object> item in dic[i])
                                    {
                                        // The key side is lowercased but info.Name is not, so only
                                        // lowercase sub-properties match: key "Title" becomes
                                        // "_title" and fills "_title".
                                        string temp = "_" + item.Key;

                                        if (info.Name.Equals(temp.ToLower()))
                                        {
                                            SetPropertyValue(info, info.PropertyType.ToString(), item.Value, instance1);
                                        }
                                        else
                                        {
                                            // Prefixed keys address one sub-type: "Room_title"
                                            // splits into "Room" and "title" and fills "_title"
                                            // only when the property's type is named Room; the
                                            // comparison is case-sensitive and any further
                                            // segments are ignored.
                                            string[] s = item.Key.ToString().Split('_');
                                            if (s[0] == pi.PropertyType.Name && info.Name.Equals("_" + s[1]))
                                            {
                                                SetPropertyValue(info, info.PropertyType.ToString(), item.Value, instance1);
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                string propertyName = pi.Name.Substring(1, pi.Name.Length - 1);
                                if (dic[i].ContainsKey(propertyName))//为属性赋值
                                {
                                    object value = dic[i][propertyName];
                                    SetPropertyValue(pi, pi.PropertyType.ToString(), value, t);
                                }
                            }
                        }
                    }
                }
                list.Add(t);
            }
            return list;
        }

        /// <summary>
        /// Same shape as CreateInstance, but rows are Hashtables and names are matched more
        /// loosely, as traced below.
        /// </summary>
        public static ObservableCollection<T> CreateInstanceHash<T>(string mainModelAddress, List<string> modelAddressList, IList<Hashtable> dic)
        {
            ObservableCollection<T> list = new ObservableCollection<T>();
            for (int i = 0; i < dic.Count(); i++)
            {
                T t = (T)Activator.CreateInstance(Type.GetType(mainModelAddress));
                //获取实体类的属性集
                PropertyInfo[] pal = t.GetType().GetProperties();
                //如果要映射的实体的成员，在赋值对象中全部没有出现过
                if (modelAddressList.Count == 0)
                {
                    foreach (PropertyInfo pi in pal)
                    {
                        // Here the key must equal the full property name, with no character
                        // dropped, using the Hashtable's own key comparison.
                        string propertyName = pi.Name;
                        if (dic[i].ContainsKey(propertyName))//为属性赋值
                        {
                            object value = dic[i][propertyName];
                            SetPropertyValue(pi, pi.PropertyType.ToString(), value, t);
                        }
                    }
                }
                else
                {
                    foreach (string modeladdress in modelAddressList)
                    {
                        object instance1 = Activator.CreateInstance(Type.GetType(modeladdress));
                        var type = instance1.GetType();

                        foreach (PropertyInfo pi in pal)
                        {
                            if (type == pi.PropertyType)
                            {
                                pi.SetValue(t, instance1, null);
                                PropertyInfo[] proInfo = type.GetProperties();
                                foreach (PropertyInfo info in proInfo)
                                {
                                    foreach (DictionaryEntry item in dic[i])
                                    {
                                        // Sub-object keys are compared in lowercase in three
                                        // steps: exact name, then the key with underscores
                                        // removed, then a type-prefix form. Every row entry is
                                        // tried against every sub-property, so when two entries
                                        // match the same one the entry enumerated last wins, and
                                        // Hashtable order is not defined.
                                        string temp = item.Key.ToString().ToLower();
                                        if (info.Name.ToLower().Equals(temp))
                                        {
                                            SetPropertyValue(info, info.PropertyType.ToString(), item.Value, instance1);
                                        }
                                        else
                                        {
                                            if (temp.Contains('_'))
                                            {
                                                // Example: key "GOODS_TITLE" lowers to "goods_title"
                                                // and, with underscores removed, fills a property
                                                // named GoodsTitle.
                                                if (info.Name.ToLower().Equals(temp.Replace("_","")))
                                                {
                                                    SetPropertyValue(info, info.PropertyType.ToString(), item.Value, instance1);
                                                }
                                                else
                                                {
                                                    // Key "room_title" fills Title when the property's
                                                    // type name lowercases to "room"; only the first two
                                                    // segments count.
                                                    string[] s = temp.ToString().Split('_');
                                                    if (s[0] == pi.PropertyType.Name.ToLower() && info.Name.ToLower().Equals(s[1]))
                                                    {
                                                        SetPropertyValue(info, info.PropertyType.ToString(), item.Value, instance1);
                                                    }
                                                }
                                            }
                                           
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Both sides are lowercased with underscores removed, so
                                // "_hotel_code", "HotelCode" and key "HOTEL_CODE" all reduce to
                                // "hotelcode"; every matching entry is applied, the last one
                                // winning.
                                string propertyName = pi.Name.ToLower().Replace("_", "");
                                foreach (DictionaryEntry item in dic[i])
                                {
                                    if (item.Key.ToString().ToLower().Replace("_", "").Equals(propertyName))//为属性赋值
                                    {
                                        object value = item.Value;
                                        SetPropertyValue(pi, pi.PropertyType.ToString(), value, t);
                                    }
                                }                              
                            }
                        }
                    }
                }
                list.Add(t);
            }
            return list;
        }

        /// <summary>
        /// 为对象属性反射命令，由CreateInstance方法调用
        /// </summary>
        private static void SetPropertyValue(PropertyInfo propertyInfo, string pt, object value, object instance)
        {
            // The conversion is chosen by searching the type's full name, so nullable types take
            // the same branch as their underlying type: "System.Nullable`1[System.Int32]" contains
            // "Int32". Property types matching no branch, such as Guid or Byte, are left
            // untouched.
            if (pt.Contains("string") || pt.Contains("String"))
            {
                // Null becomes an empty string; anything else is stored through ToString().
                propertyInfo.SetValue(instance, value == null ? "" : value.ToString(), null);
                return;
            }

            // Convert turns null into 0 here and in the Single, Int64 and Int16 branches, and
            // throws on text that does not parse.
            if (pt.Contains("Int32"))
            {
                propertyInfo.SetValue(instance, Convert.ToInt32(value), null);
                return;
            }

            if (pt.Contains("Single"))
            {
                propertyInfo.SetValue(instance, Convert.ToSingle(value), null);
                return;
            }

            if (pt.Contains("DateTime"))
            {
                // The cast only unboxes, so value must already be a DateTime or null; a date held
                // as a string throws InvalidCastException.
                propertyInfo.SetValue(instance, (value != null) ? ((DateTime?)value) : null, null);
                return;
            }

            if (pt.Contains("Int64"))
            {
                propertyInfo.SetValue(instance, Convert.ToInt64(value), null);
                return;
            }

            if (pt.Contains("Int16"))
            {
                propertyInfo.SetValue(instance, Convert.ToInt16(value), null);
                return;
            }

            if (pt.Contains("Boolean"))
            {
                // Same unboxing rule as DateTime: only a boxed bool or null is accepted.
                propertyInfo.SetValue(instance, (value != null) ? ((Boolean?)value) : null, null);
                return;
            }

            if (pt.Contains("Double"))
            {
                // For Double and Decimal, a null value leaves the property's current value in
                // place instead of writing 0.
                if (value == null)
                {
                    return;
                }
                propertyInfo.SetValue(instance, Convert.ToDouble(value), null);
                return;
            }

            if (pt.Contains("Decimal"))
            {
                if (value == null)
                {
                    return;
                }
                propertyInfo.SetValue(instance, Convert.ToDecimal(value), null);
                return;
            }
        }

        /// <summary>
        /// 将对象Model转化成另一个Model
        /// </summary>
        /// <param name="obj">原对象</param>
        /// <param name="obj1">新的对象</param>
        /// <returns></returns>
        public static object ConvertModel(object obj, object obj1)
        {
            var type1 = obj.GetType();
            // Walks the target's properties. Each one must exist on the source with an assignable
            // type, or GetProperty returns null and the call throws. Source-only properties are
            // ignored. Read-only target properties (TRRoomType.IsChanged) are skipped.
            PropertyInfo[] props1 = obj1.GetType().GetProperties();
            foreach (PropertyInfo info in props1)
            {
                if (!info.CanWrite) continue;
                var source = type1.GetProperty(info.Name).GetValue(obj, null);
                // Reference-typed values are assigned as the same reference, so source and target
                // share such members afterwards.
                info.SetValue(obj1, source, null);
            }
            return obj1;
        }

    }
}
