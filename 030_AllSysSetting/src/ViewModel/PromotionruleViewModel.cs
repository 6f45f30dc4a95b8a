// 补写：首次提交缺少会员升级规则页的视图模型 PromotionruleViewModel，按调用方（030 AllSettingVm：以名 "PromotionruleViewModel"
// 从容器取出，放进 StoreWorkSpaces，按 DisPlayName == "升级规则" 查是否已开，开页时调 Refresh()）写出。
// Refresh 照同处的积分规则页 048 AccruleViewModel：经 MarketConnect.SearchMPromotionrule 载入升级规则（带新旧会员类型名称）。
// 不能知道的：原页的增删改命令与其视图（AllSetting 里没有此页的模板）；这里只有调用方用到的成员。
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Market;
using MELREVIO.Client.Services;

namespace MarketManager.ViewModel
{
    /// <summary>
    /// 会员升级规则
    /// </summary>
    public class PromotionruleViewModel : BaseViewModel
    {
        private ObservableCollection<Model.MPromotionrule> _promotionruleList;

        public PromotionruleViewModel()
        {
            // AllSettingVm compares this exact text to find an already-open page, so changing it
            // breaks that lookup.
            base.DisPlayName = "升级规则";
        }

        public void Refresh()
        {
            // Sends a newly constructed TMPromotionrule as the query condition and replaces the
            // whole list with what the service returns.
            PromotionruleList = ServiceConnect.MarketConnect.SearchMPromotionrule(new TMPromotionrule());
        }

        /// <summary>
        /// 升级规则列表
        /// </summary>
        public ObservableCollection<Model.MPromotionrule> PromotionruleList
        {
            // Creates an empty list on first read, so bindings never get null. If null is
            // assigned, the next read creates a new empty list.
            get { return _promotionruleList ?? (_promotionruleList = new ObservableCollection<Model.MPromotionrule>()); }
            set
            {
                _promotionruleList = value;
                // Raised after the field is stored, so handlers that read the property get the new
                // list.
                RaisePropertyChanged("PromotionruleList");
            }
        }
    }
}
