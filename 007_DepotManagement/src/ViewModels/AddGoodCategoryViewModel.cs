// 补写：首次提交缺少 AddGoodCategoryViewModel，按调用方（ChildWindow/AddGoodCategory.xaml.cs：两个构造、isEdit、Save、Reset）写出。
// 保存规则（名称必填、同名类别不许重复、新建的类别有效 IsDelete 为 0）按同部分 AddWareHouseViewModel、CommonImportViewModel 的写法；
// 服务端是否另查重名无从得知。
using System.Linq;
using Common;
using Common.Event;
using Common.Utils;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 新增、修改商品类别
    /// </summary>
    public class AddGoodCategoryViewModel : BaseViewModel
    {
        /// <summary>
        /// true 为修改，false 为新增
        /// </summary>
        public bool isEdit = false;

        TWCommodityCategory _Category;

        /// <summary>
        /// 编辑中的类别
        /// </summary>
        public TWCommodityCategory Category
        {
            get { return _Category; }
            set
            {
                _Category = value;
                this.RaisePropertyChanged("Category");
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        public AddGoodCategoryViewModel()
        {
            Reset();
        }

        /// <summary>
        /// 修改：编辑副本，取消时列表中的行不变
        /// </summary>
        public AddGoodCategoryViewModel(TWCommodityCategory category)
        {
            Category = DeepCopyHelper.DeepCopy<TWCommodityCategory, TWCommodityCategory>(category);
        }

        /// <summary>
        /// 清空，供“保存并继续”新增下一个
        /// </summary>
        public void Reset()
        {
            Category = new TWCommodityCategory() { IsDelete = 0, Sort = 0 };
        }

        /// <summary>
        /// 保存，成功返回 true
        /// </summary>
        public bool Save()
        {
            if (string.IsNullOrWhiteSpace(Category.CategoryName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "类别名称不能为空！" });
                return false;
            }
            Category.CategoryName = Category.CategoryName.Trim();
            //同名类别（修改时除去自己）
            var sameName = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory() { CategoryName = Category.CategoryName });
            if (sameName.Any(p => p.CategoryName == Category.CategoryName && (!isEdit || p.Id != Category.Id)))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该类别已存在！" });
                return false;
            }
            bool result = isEdit
                ? ServiceConnect.WareHouseConnect.UpdateWCommodityCategory(Category)
                : ServiceConnect.WareHouseConnect.SaveWCommodityCategory(Category);
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result ? Constants.SUCCESS : Constants.ERROR0 });
            return result;
        }
    }
}
