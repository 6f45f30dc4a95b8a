/*
 * Shows a RadWindow whose data context is a BatchShowRoomPriceWinVm built from the passed list of
 * DateModel entries; the view model and the markup supply everything shown.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.Hotel;
using GalaSoft.MvvmLight.Messaging;
using Common.CommonViewModel;

namespace Common.CommonView
{
    /// <summary>
    /// 批量修改价格的弹窗
    /// </summary>
    public partial class BatchShowRoomPriceWin : RadWindow
    {
        private BatchShowRoomPriceWinVm _vm;

        public BatchShowRoomPriceWin(ObservableCollection<DateModel> list)
        {
            InitializeComponent();
            _vm = new BatchShowRoomPriceWinVm(list);
            this.DataContext = _vm;


        }
    }
}
