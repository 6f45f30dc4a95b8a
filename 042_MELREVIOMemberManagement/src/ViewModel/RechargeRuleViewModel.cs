// 补写：首次提交缺少充值规则列表 RechargeRuleView 的视图模型 RechargeRuleViewModel，按调用方（RechargeRuleView 构造时
// new RechargeRuleViewModel() 并读 IsFromLink 决定显示酒店列；充值规则新增/修改窗口 AddOrEditRechargeRuleView(activityID)
// 与 MemberConnect.DeleteMRechargeRule 除此列表外无人调用）写出。照同形的 PointExchangeRuleViewModel（积分兑换规则列表）：
// 载入本酒店的规则，新增、修改打开 AddOrEditRechargeRuleView，删除调 DeleteMRechargeRule，每次操作后重载。
// 不能知道的：列表原来显示哪些列；这里显示会员类型、有效期（无起止日期的是常规规则）与酒店。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Command;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// 充值规则列表
    /// </summary>
    class RechargeRuleViewModel : BaseViewModel
    {
        #region private values

        /// <summary>
        /// Bound to the view's busy state. It is true only while Init is loading.
        /// </summary>
        private bool _isUIBusy;
        private ObservableCollection<RechargeRuleItem> _source;

        private System.Windows.Input.ICommand _addCommand;
        private System.Windows.Input.ICommand _editCommand;
        private System.Windows.Input.ICommand _removeCommand;
        /// <summary>
        /// 当前用户无酒店编码（从连锁管理打开）时为 true，此时显示每条规则的酒店
        /// </summary>
        public bool IsFromLink = string.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode);
        #endregion

        public RechargeRuleViewModel()
        {
            // The constructor blocks until the first load finishes, so Source is filled before the
            // view reads it.
            Init().Wait();
        }

        /// <summary>
        /// 整体初始化
        /// </summary>
        private Task Init()
        {
            // The load runs on a thread-pool task. Every caller waits on it, so each reload
            // finishes before the caller goes on.
            return Task.Factory.StartNew(() =>
            {
                IsUIBusy = true;

                // The rules are requested with the current user's hotel code.
                List<MRechargeRule> ruleList = MemberConnect.SearchMRechargeRuleForList(new MRechargeRule() { HotelCode = StockUsers.GetStockUser().HotelCode });
                // A null or empty reply gives an empty list and skips the member-type and hotel
                // lookups.
                if (ruleList != null && ruleList.Any())
                {
                    // The member types are read once per load. Each rule's CardTypeID is matched
                    // against their Id, and a rule with no match shows no type name.
                    var memberTypes = MemberConnect.SearchMemberTypeForList(new MemberTypeModel());
                    // The hotel list is fetched only when the hotel column is shown. Otherwise it
                    // is left empty and HotelName is blank.
                    var hotels = IsFromLink ? HotelConnect.SearchHotelList(new HHotel()) : new List<HHotel>();
                    // Every rule must have an ActivityID, because its Value is read. If only one
                    // of the two dates is set, the text has an empty side around "至".
                    var result = ruleList.Select(x => new RechargeRuleItem
                    {
                        ActivityID = x.ActivityID.Value,
                        CardTypeName = memberTypes.FirstOrDefault(y => y.Id == x.CardTypeID)?.TypeName,
                        // 无起止日期的是常规规则
                        AvailableDate = !x.BeginTime.HasValue && !x.EndTime.HasValue ? "常规" : string.Format("{0:yyyy-MM-dd} 至 {1:yyyy-MM-dd}", x.BeginTime, x.EndTime),
                        HotelName = IsFromLink ? hotels.FirstOrDefault(y => y.HotelCode == x.HotelCode)?.Name : string.Empty
                    });
                    // The projection is lazy and runs only here, when the collection copies it.
                    Source = new ObservableCollection<RechargeRuleItem>(result);
                }
                else
                {
                    Source = new ObservableCollection<RechargeRuleItem>();
                }

                IsUIBusy = false;
            });
        }

        public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        public ObservableCollection<RechargeRuleItem> Source
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("Source");
            }
        }

        public System.Windows.Input.ICommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand(AddFunc)); }
        }

        public System.Windows.Input.ICommand EditCommand
        {
            get { return _editCommand ?? (_editCommand = new RelayCommand<RechargeRuleItem>(EditFunc)); }
        }

        public System.Windows.Input.ICommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand<RechargeRuleItem>(RemoveFunc)); }
        }

        private void AddFunc()
        {
            // A null activity id opens the dialog to add a new rule.
            var window = new AddOrEditRechargeRuleView(null);
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            // Reloads after the dialog closes, however it was closed.
            Init().Wait();
        }

        private void EditFunc(RechargeRuleItem item)
        {
            var window = new AddOrEditRechargeRuleView(item.ActivityID);
            window.Owner = System.Windows.Application.Current.MainWindow;
            window.ShowDialog();
            Init().Wait();
        }

        private void RemoveFunc(RechargeRuleItem item)
        {
            // Only an explicit false stops the deletion. Any other return value goes on to delete.
            if (UMessageBox.Show("提示", "确定删除当前选中项？") == false)
            {
                return;
            }

            // The delete is keyed only by the rule's ActivityID.
            var deleteResult = MemberConnect.DeleteMRechargeRule(new MRechargeRule() { ActivityID = item.ActivityID });
            if (deleteResult == ALMERO.Common.Constants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox("成功");
            }
            else
            {
                NotificationShow.ShowWarningBox("失败");
            }

            // Reloads whether the delete succeeded or not, so the list shows what the server now
            // holds.
            Init().Wait();
        }

        /// <summary>
        /// 列表中的一条充值规则
        /// </summary>
        public class RechargeRuleItem
        {
            /// <summary>
            /// Copied from the service rule. It is what the edit dialog and the delete call
            /// receive.
            /// </summary>
            public long ActivityID { get; set; }
            public string CardTypeName { get; set; }
            public string AvailableDate { get; set; }
            public string HotelName { get; set; }
        }
    }
}
