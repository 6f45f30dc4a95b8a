using System.Windows;
using System.Windows.Controls;
using Common.CommonViewModel;
using Model.HotelModels;
using Common.Control;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.Hotel;

namespace Common.CommonView
{
    /// <summary>
    /// SelectHYType.xaml 的交互逻辑
    /// </summary>
    public partial class SelectHYType
    {
        private SelectHYTypeVm _vm;

        /// <summary>
        /// Unlike the paged lists, this takes only the selection mode and a flag rather than the
        /// guest state, and has no pager.
        /// </summary>
        public SelectHYType(SelectionMode SelectionMode, bool flag)
        {
            InitializeComponent();
            _vm = new SelectHYTypeVm(flag);
            DataContext = _vm;
            HYTypeGrid.SelectionMode = SelectionMode;
        }
    }
}
