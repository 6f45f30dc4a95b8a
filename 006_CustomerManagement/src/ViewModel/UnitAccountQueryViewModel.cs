// 补写：首次提交缺少 UnitAccountQueryViewModel，按调用方（040 ReceptionSettingViewModel：按名 "UnitAccountQueryViewModel" 取出、
// 页签标题 "协议单位账务查询"、Refresh(页码, 页大小)）写出，仿 IntermediaryAccountQueryViewModel 的查询（业务类型换成单位挂账 YW-JS-GZ-DW），
// 用 041 的 HotelConnect.QueryHUnitAccountPageForUnit、GetHUnitAccountAggregated。
// 看不出：中介版的日期段、房号、客人名等其余筛选（无调用方，未写）；044 的 QueryGuaVM 是同一界面的另一版本（基类不同）。
using System;
using System.Collections;
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 协议单位账务查询：分页列出单位挂账，并合计已结算、未结算金额
    /// </summary>
    public class UnitAccountQueryViewModel : BaseViewModel
    {
        IUnityContainer _unity;
        private DataPage<UnitAccountQueryModel> _page;
        private TUProtocolUnit unititem;
        /// <summary>
        /// The totals keep the values from the last query. If an aggregate key is missing from a
        /// later result, the matching total is not changed.
        /// </summary>
        private decimal sumsettle;
        private decimal sumnotsettle;

        public UnitAccountQueryViewModel(IUnityContainer unity)
        {
            DisPlayName = "协议单位账务查询";
            _unity = unity;
        }

        /// <summary>
        /// The page and both totals are set inside the first delegate; the completion delegate only
        /// clears IsBusy.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() => ViewSearchInquiry(pageindex, pagesize), () => { this.IsBusy = false; });
        }

        private void ViewSearchInquiry(int pageindex, int pagesize)
        {
            // The same Hashtable goes to both the page query and the aggregate call, so the list
            // and the totals use identical filters.
            Hashtable paramDic = new Hashtable();
            // The business type is always fixed to unit charge entries (JSGZDW).
            paramDic.Add("BusinessType", Constants.JSGZDW);
            // A null unit means no CustomAcc key, so every unit is included.
            if (_UnitItem != null)
            {
                paramDic.Add("CustomAcc", _UnitItem.ArchivesNo);
            }
            // The hotel key is left out when the user's hotel code is empty or whitespace.
            if (!string.IsNullOrWhiteSpace(((THUser)User.GetUser()).HotelCode))
            {
                paramDic.Add("HotelCode", ((THUser)User.GetUser()).HotelCode);
            }
            // Page is assigned directly. If the service returns null, the getter then supplies a
            // new empty page.
            Page = ServiceConnect.HotelConnect.QueryHUnitAccountPageForUnit(paramDic, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            // Keys are matched by name, and other keys are ignored. A null value counts as 0; for
            // example, a null SumSettle shows 0.
            foreach (DictionaryEntry entry in ServiceConnect.HotelConnect.GetHUnitAccountAggregated(paramDic))
            {
                if ("SumSettle".Equals(entry.Key))
                {
                    SumSettle = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                }
                else if ("SumNotSettle".Equals(entry.Key))
                {
                    SumNotSettle = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                }
            }
        }

        public DataPage<UnitAccountQueryModel> Page
        {
            get { return _page ?? (_page = new DataPage<UnitAccountQueryModel>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// 协议单位（查询条件，空为全部）
        /// </summary>
        public TUProtocolUnit _UnitItem
        {
            get { return unititem; }
            set { unititem = value; RaisePropertyChanged("_UnitItem"); }
        }

        public decimal SumSettle
        {
            get { return sumsettle; }
            set { sumsettle = value; RaisePropertyChanged("SumSettle"); }
        }

        public decimal SumNotSettle
        {
            get { return sumnotsettle; }
            set { sumnotsettle = value; RaisePropertyChanged("SumNotSettle"); }
        }
    }
}
