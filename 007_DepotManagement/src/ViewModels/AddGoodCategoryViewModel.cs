// 补写：首次提交缺少 AddGoodCategoryViewModel，按调用方（ChildWindow/AddGoodCategory.xaml.cs：两个构造、isEdit、Save、Reset）写出。
// 保存前的检查在窗体（ValidationFunc.Validation(bg)），此处不另查；新建的类别有效（IsDelete 为 0）；服务端是否查重名无从得知。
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
            // Starts with a blank category; isEdit stays false, so Save adds a new one.
            Reset();
        }

        /// <summary>
        /// 修改：编辑副本，取消时列表中的行不变
        /// </summary>
        public AddGoodCategoryViewModel(TWCommodityCategory category)
        {
            // Edits a deep copy of the category. This constructor leaves isEdit false, so Save
            // updates only when the caller sets isEdit to true.
            Category = DeepCopyHelper.DeepCopy<TWCommodityCategory, TWCommodityCategory>(category);
        }

        /// <summary>
        /// 清空，供“保存并继续”新增下一个
        /// </summary>
        public void Reset()
        {
            // Replaces the bound object so the form clears. A new category starts with IsDelete 0
            // and Sort 0. isEdit is not touched.
            Category = new TWCommodityCategory() { IsDelete = 0, Sort = 0 };
        }

        /// <summary>
        /// 保存，成功返回 true
        /// </summary>
        public bool Save()
        {
            // isEdit alone decides between update and save.
            bool result = isEdit
                ? ServiceConnect.WareHouseConnect.UpdateWCommodityCategory(Category)
                : ServiceConnect.WareHouseConnect.SaveWCommodityCategory(Category);
            // The message is shown on both success and failure, and the caller decides from the
            // return value whether to close or continue.
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = result ? Constants.SUCCESS : Constants.ERROR0 });
            return result;
        }
    }
}
