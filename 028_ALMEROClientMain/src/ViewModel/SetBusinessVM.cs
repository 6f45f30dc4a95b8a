/*
 * Lets the user pick a business site. The constructor loads the current user's non-deleted sites
 * with State 1 and preselects the one matching the given site code. Choosing a different site
 * registers the user for it through Msg2Server and sets the public result flag. Every click,
 * changed or not, sends a close message to SetBusinessWindows recipients. MainVm is an empty MVVM
 * Light view model.
 */
#region

using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.Client.Main.View;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.Services.MsgSocket;
using MELREVIO.Controls.NotificationShowMessage;

#endregion

namespace ALMERO.Client.Main.ViewModel
{
    public class SetBusinessVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// Starts false and becomes true only when ClickBusinessCom switches to a different site;
        /// nothing here resets it.
        /// </summary>
        public bool result = false;
        public SetBusinessVM(string siteCode)
        {
            BusinessSiteInfoList = ServiceConnect.SysConnect.SearchBusinessSiteByUserId(new BusinessSiteInfoModel()
           {
              UserId = User.GetUser().UserId,
              IsDelete = 0,
              HotelCode = User.GetUser().HotelCode, State = 1
           });
            if (BusinessSiteInfoList.Count > 0)
            {
                // When no site matches siteCode, the selection is null. The getter then returns a
                // new empty model, so later SiteCode comparisons see null instead of throwing.
                SelectBusinessSiteInfo = BusinessSiteInfoList.FirstOrDefault(x => x.SiteCode == siteCode);
            }

        }




        private ObservableCollection<BusinessSiteInfoModel> _businessSiteInfoList;

        public ObservableCollection<BusinessSiteInfoModel> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<BusinessSiteInfoModel>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private BusinessSiteInfoModel _selectBusinessSiteInfo;

        public BusinessSiteInfoModel SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new BusinessSiteInfoModel()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        public RelayCommand<object> ClickBusiness
        {
            get
            {
                return new RelayCommand<object>(ClickBusinessCom);
            }
        }
        public void ClickBusinessCom(object obj) {
            // obj must be a BusinessSiteInfoModel; any other type or null leaves model null, and
            // reading model.SiteCode then throws.
            BusinessSiteInfoModel model = obj as BusinessSiteInfoModel;
            if (model.SiteCode != SelectBusinessSiteInfo.SiteCode)
            {
                SelectBusinessSiteInfo = model;
                var oldSitecode = User.GetSiteCode().SiteCode;
                Msg2Server.RegisterOrNot(User.GetUser().UserId, SelectBusinessSiteInfo.SiteCode, true);
                result = true;
            }
            CloseFunc();
        }
        private void CloseFunc()
        {
            try
            {
                // Passing SetBusinessWindows as the target type delivers the string only to
                // recipients of that type. The catch just rethrows.
                Messenger.Default.Send<string, SetBusinessWindows>("SetBusinessClose");
            }
            catch
            {
                throw;
            }
        }
    }

    public class MainVm : ViewModelBase {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MainVm() { }
    }
}
