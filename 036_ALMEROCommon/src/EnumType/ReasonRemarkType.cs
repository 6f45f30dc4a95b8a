/*
 * Reason kinds as an enum whose members carry Chinese Description attributes, plus reflection
 * helpers that turn a member into its description and a description back into a member name.
 * GetReasonRemarkList produces the descriptions as a display list, and GetEnumName maps a chosen
 * description back.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ALMERO.Common.EnumType
{
    /// <summary>
    /// 原因备注类型
    /// </summary>
    public class ReasonRemarkType
    {
        /// <summary>
        /// 描述有显示对应原因
        /// </summary>
        public enum ReasonEnum
        {
            /// <summary>
            /// All = 0 sorts first, so its description "全部" is the first entry returned by
            /// GetReasonRemarkList.
            /// </summary>
            [Description("全部")]
            All = 0,
           
            [Description("客单备注")]
            Bill_Reason = 1,
            [Description("退菜原因")]
            Refund_Dish_Reason = 2,
            [Description("打折原因")]
            Discount_Reason = 3,
            [Description("反结账原因")]
            Checkout_Reason = 4,
            [Description("赠送原因")]
            Giving_Reason = 5,
            [Description("菜品备注")]
            Dish_Reason = 6,
        };

        /// <summary>
        /// 获取枚举值显示的描述集合
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<string> GetReasonRemarkList()
        {
            ObservableCollection<string> ocDescriptionList = new ObservableCollection<string>();
            // Enum.GetValues returns the members ordered by value, so the list runs from 0 to 6.
            foreach (ReasonEnum am in Enum.GetValues(typeof(ReasonEnum)))
            {
                ocDescriptionList.Add(GetEnumDesc(am));
            }
            return ocDescriptionList;
        }

        /// <summary>
        /// 通过reflection ，获取指定枚举类型<T>中，指定枚举常量的Description属性值。
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="Enumtype">枚举值</param>
        /// <returns>枚举的Description属性值</returns>
        public static string GetEnumDesc<T>(T Enumtype)
        {
            // Looks up the field named by the value's ToString; ReasonEnum.Discount_Reason yields
            // "打折原因", and a member without a Description falls back to its name. Only named
            // members have such a field.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])
                Enumtype.GetType().GetField(Enumtype.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return Enumtype.ToString();
        }

        /// <summary>
        /// 通过枚举描述获取枚举的初始值。
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="description">描述</param>
        /// <returns>初始值</returns>
        public static string GetEnumName<T>(string description)
        {
            Type type = typeof(T);

            // The fields are scanned in turn, and the first whose Description, or whose name when
            // it has none, equals the text wins.
            System.Reflection.FieldInfo[] fieldinfos = type.GetFields();
            foreach (System.Reflection.FieldInfo field in fieldinfos)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])
                    field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // A field with a Description is matched only by that text:
                // GetEnumName<ReasonEnum>("全部") returns "All", but GetEnumName<ReasonEnum>("All")
                // returns null.
                if (attributes != null && attributes.Length > 0)    //枚举中有Description ，则以Description为准
                {
                    if (attributes[0].Description == description)
                        return Enum.GetName(type, field.GetValue(null));
                }
                else
                {
                    if (field.Name == description)    //枚举中没有Description ，则以字段名为准。
                        return Enum.GetName(type, field.GetValue(null));
                }
            }
            // Null means nothing matched; on a match the result is the member name as a string,
            // not the enum value.
            return null;
        }
    }
}
