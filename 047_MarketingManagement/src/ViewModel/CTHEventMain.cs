// 补写：首次提交缺少 CTHEventMain，按调用方（RoomPriceEventVM、PointsExchRoomsEventVM 的活动列表，AddRoomPriceActivity、
// AddPointExchRoomActivity 及其视图模型的编辑构造）写出：由服务返回的 THEventMain 构造，经 EventMain 取回。
// 子窗体原先 using 的 MELREVIO.Server.NewModel.ModelDTO 无处声明，列表行另有哪些显示成员已无从得知。
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.Hotel;

namespace MarketingManagement.ViewModel
{
    /// <summary>
    /// 活动列表的一行：包着一条活动主表记录
    /// </summary>
    public class CTHEventMain : BaseViewModel
    {
        public CTHEventMain(THEventMain eventMain)
        {
            _EventMain = eventMain;
        }

        private THEventMain _EventMain;
        /// <summary>
        /// 活动主表记录（编辑、启用/禁用都改它）
        /// </summary>
        public THEventMain EventMain
        {
            get { return _EventMain; }
            set
            {
                _EventMain = value;
                this.RaisePropertyChanged("EventMain");
            }
        }
    }
}
