// 补写：首次提交缺少充值赠送规则页的视图模型 MemberRechargeRuleVm，按调用方（030 AllSettingVm：以名 "MemberRechargeRuleVm"
// 从容器取出，放进 StoreWorkSpaces，按 DisPlayName == "充值赠送规则" 查是否已开，开页时调 Refresh()）写出。
// Refresh 经 MemberConnect.QueryTMActivities 载入充值活动；活动类型 1 取自 049 AddAndEditRechargeActivityVm 保存充值规则时所设。
// 不能知道的：原页的增删改命令（049 的 AddAndEditRechargeActivity 窗口想必由它打开）与其视图（AllSetting 里没有此页的模板）；
// 这里只有调用方用到的成员。
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Member;
using MELREVIO.Client.Services;
using Model.Member;

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// 充值赠送规则
    /// </summary>
    public class MemberRechargeRuleVm : BaseViewModel
    {
        private ObservableCollection<MemberRechargeRuleModel> _rechargeRuleList;

        public MemberRechargeRuleVm()
        {
            DisPlayName = "充值赠送规则";
        }

        public void Refresh()
        {
            RechargeRuleList = ServiceConnect.MemberConnect.QueryTMActivities(new TMActivities { ActivityType = 1 });
        }

        /// <summary>
        /// 充值规则列表
        /// </summary>
        public ObservableCollection<MemberRechargeRuleModel> RechargeRuleList
        {
            get { return _rechargeRuleList ?? (_rechargeRuleList = new ObservableCollection<MemberRechargeRuleModel>()); }
            set
            {
                _rechargeRuleList = value;
                RaisePropertyChanged("RechargeRuleList");
            }
        }
    }
}
