using MELREVIO.Shared.BaseModel;
using ALMERO.Common;
using ALMERO.Services;
using ALMERO.SvcModel.Billing;
using System.Collections.Generic;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// 付款方式
        /// </summary>
        List<YDBillingMethod> BillingMethods { get; set; }

        /// <summary>
        /// 获取付款方式
        /// </summary>
        private void InitBillingMethod()
        {
            //加载付款方式列表
            BillingMethods = ServiceConnect.SysConnect.SearchBillingMethodForList(new YDBillingMethod
            {
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetSiteCode().HotelCode,
                IsDelete = 0
            });
        }
    }
}
