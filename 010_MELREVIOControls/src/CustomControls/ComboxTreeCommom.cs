// 补写：首次提交缺少此类（MELREVIO.Controls.CustomControls.ComboxTreeCommom），按调用方（018 AddDishTypeManageVM，
// 023 GoodsCategoryManageVm / AddGoodsVM / AddGoodsTypeVM / AddSupplierVM，045 AddDepts）的用法写出。
// 它是树形下拉框（ComboBoxTreeView）的节点。
using System.Collections.ObjectModel;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 树形下拉框节点：Code 为编码，Title 为显示名，ParentCode 为父编码（"0" 为顶级），
    /// Parent / Children 由调用方按 ParentCode 连成树
    /// </summary>
    public class ComboxTreeCommom
    {
        private ObservableCollection<ComboxTreeCommom> _children = new ObservableCollection<ComboxTreeCommom>();

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 父编码
        /// </summary>
        public string ParentCode { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public ComboxTreeCommom Parent { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<ComboxTreeCommom> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
