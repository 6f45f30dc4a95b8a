/*
 * Holds general extension helpers. They copy a sequence into an ObservableCollection, sort an
 * IQueryable by a property named at run time, compile a getter for a dotted property path, pull
 * the first number out of a string, and read an enum member's Description attribute. Each helper
 * stands alone and keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using Expression = System.Linq.Expressions.Expression;
using System.Reflection;
using System.Windows;
using System.ComponentModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.Collections.Concurrent;

namespace MELREVIO.Shared.Utils
{
    /// <summary>
    /// 清单扩展
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// 把列表转换为可监控的列表
        /// </summary>
        public static ObservableCollection<TSource> ToObservableCollection<TSource>(this IEnumerable<TSource> source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The items are copied in enumeration order when this is called. Later changes to the
            // source do not reach the collection.
            return new ObservableCollection<TSource>(source);
        }
        /// <typeparam name="TEntity">支持IQueryable的泛型类</typeparam>
        /// <param name="source">IQueryable集合</param>
        /// <param name="propertyStr">属性名</param>
        /// <param name="desc">是否降序</param>
        /// <returns>返回一个排好序的查询集合</returns>
        public static IQueryable<TEntity> OrderBy<TEntity>(this IQueryable<TEntity> source, string propertyStr, bool desc) where TEntity : class
        {
            ParameterExpression parameter = Expression.Parameter(typeof(TEntity), "c");
            // The lookup is case-sensitive and finds only public properties. An unknown name gives
            // null, and the next line then throws.
            PropertyInfo property = typeof(TEntity).GetProperty(propertyStr);
            Expression expression = Expression.MakeMemberAccess(parameter, property);
            LambdaExpression le = Expression.Lambda(expression, parameter);

            Type tOwner = typeof(TEntity);
            Type tOwnerKey = property.PropertyType;
            // The call to Queryable.OrderBy or OrderByDescending is built as an expression instead
            // of being run. Quote wraps the lambda so it is passed as an expression tree, which
            // those methods require.
            MethodCallExpression queryExpression = desc ?
                Expression.Call(typeof(Queryable), "OrderByDescending", new Type[] { tOwner, tOwnerKey }, new Expression[] { source.Expression, Expression.Quote(le) }) :
                Expression.Call(typeof(Queryable), "OrderBy", new Type[] { tOwner, tOwnerKey }, new Expression[] { source.Expression, Expression.Quote(le) });
            // The provider receives a query it can translate, so the sort runs where the query
            // runs, for example in the database, not in memory.
            return source.Provider.CreateQuery<TEntity>(queryExpression);
        }
        /// <typeparam name="T">对某实体类型进行排序</typeparam>
        /// <param name="propertyName"></param> 
        /// <returns>Func<T, string></returns> 
        public static Func<T, string> CreateSelectorExpression<T>(string propertyName) where T : class
        {
            var item = Expression.Parameter(typeof(T));
            // For "Customer.Name", Aggregate starts at the parameter x and builds x.Customer.Name.
            // The last property must be of type string or Lambda throws. Each call compiles a new
            // delegate.
            return Expression.Lambda<Func<T, string>>(propertyName.Split('.').Aggregate<string, Expression>(item, Expression.Property) as MemberExpression, item).Compile();
        }
        /// <summary>
        /// 提取字符串中的数字，按数字排序
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int OrderStringNo(this string str)
        {
            // Only the first run of digits counts: "A12-3" gives 12. A string with no digits gives
            // an empty match, and int.Parse throws FormatException.
            return int.Parse(Regex.Match(str, @"\d+").Value);
        }

        /// <summary>
        /// 获取枚举的描述
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Enumtype"></param>
        /// <returns></returns>
        public static string GetEnumDesc<T>(T Enumtype)
        {
            // Looks up the enum field whose name matches the value. A value that matches no single
            // named member has no such field.
            var desc = Enumtype.GetType().GetField(Enumtype.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
            if (desc != null && desc.Length > 0)
            {
                return desc[0].Description;
            }
            // Members without a Description attribute fall back to their name.
            return Enumtype.ToString();
        }
 
    }  
}
