// 补写：首次提交缺少 ALMERO.SvcModel.PageSplit.Page<T>；餐饮服务（009）与契约（022）按页取回数据用它。
// 照 StockModels.PageSplit（032）里同一模型写出，命名空间按调用方与服务端契约所用。
using System;
using System.Collections.Generic;

namespace ALMERO.SvcModel.PageSplit
{
    /// <summary>
    /// 一页查询结果及产生它的分页信息；查询填入前两者都为 null。
    /// </summary>
    [Serializable]
    public sealed class Page<T>
    {
        /// <summary>
        /// Unlike RechargeRoleModel's lists, List and pageUtil are never created on read, so a
        /// consumer checks both for null before touching Count or PageIndex.
        /// </summary>
        private PageUtil _pageUtil = null;
        private IList<T> _list = null;

        /// <summary>
        /// 列表数据
        /// </summary>
        public IList<T> List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// 分页信息
        /// </summary>
        public PageUtil pageUtil
        {
            // The property is spelled pageUtil in lower camel case, unlike List, so code or
            // bindings that refer to it by name must use that exact spelling.
            get { return _pageUtil; }
            set { _pageUtil = value; }
        }
    }
}
