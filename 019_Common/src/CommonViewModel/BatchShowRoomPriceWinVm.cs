// 补写：首次提交缺少 BatchShowRoomPriceWin 的视图模型（Common.CommonViewModel.BatchShowRoomPriceWinVm），按调用方（BatchShowRoomPriceWin 窗口）写出。
// 窗口以传入的每日房价列表构造它，XAML 绑定 DateList（每项的 Date、NewPrice），与 ShowRoomPriceVM 同形。
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;

namespace Common.CommonViewModel
{
    /// <summary>
    /// 每日房价明细（只读显示）
    /// </summary>
    public class BatchShowRoomPriceWinVm : BaseViewModel
    {
        private ObservableCollection<DateModel> _DateList;

        /// <summary>
        /// The caller's collection is used directly, not copied, so later changes the caller makes
        /// to it show in the window.
        /// </summary>
        public BatchShowRoomPriceWinVm(ObservableCollection<DateModel> list)
        {
            DateList = list;
        }

        public ObservableCollection<DateModel> DateList
        {
            // A null list, whether passed in or set later, reads back as a fresh empty collection,
            // so the grid binding always has a source.
            get { return _DateList ?? (_DateList = new ObservableCollection<DateModel>()); }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }
    }
}
