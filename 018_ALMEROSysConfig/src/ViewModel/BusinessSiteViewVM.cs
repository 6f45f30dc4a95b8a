/*
 * View model for the business site list. Refresh asks the service for the current hotel's sites
 * that have IsDelete 0, passing a null State. StopCommand asks for confirmation, then flips the
 * selected site between states 1 and 0 through UpdateBusinessSiteByState. It reloads the list when
 * the update succeeds.
 */
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 营业点设置VM
    /// </summary>
    public class BusinessSiteViewVM : BaseViewModel
    {
        #region 变量
        private RelayCommand _stopCommand;

        private ObservableCollection<BusinessSiteInfoModel> _businessSiteInfoList;

        private BusinessSiteInfoModel _selectBusinessSiteInfo;
        #endregion

        #region 构造函数
        public BusinessSiteViewVM()
        {
            Refresh();
        }
        #endregion

        #region 方法
        public void Refresh()
        {
            try
            {

                // Replacing the whole collection raises BusinessSiteInfoList so the grid rebinds
                // to the new rows.
                BusinessSiteInfoList = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
                {
                    IsDelete = 0,
                    HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                    State = null
                });
            }
            catch (Exception)
            {

                throw;
            }


        }

        public ICommand StopCommand {
            get
            {
                return _stopCommand ?? (_stopCommand = new RelayCommand((param) => this.StopCom()));
            }
        
        }

        public void StopCom()
        {
            string strInfo;

            // The update model carries only the selected Id and the target State.
            BusinessSiteInfoModel BusModel = new BusinessSiteInfoModel { Id = SelectBusinessSiteInfo.Id };
            // State 1 becomes 0 (disable), and any other value, null included, becomes 1 (enable).
            // strInfo names the action for the prompt and the result message.
            if (SelectBusinessSiteInfo.State == 1)
            {
                BusModel.State = 0;
                strInfo = "禁用";
            }
            else
            {
                BusModel.State = 1;
                strInfo = "启用";
            }


            bool? blue = UMessageBox.Show(ALMERO.Common.Constants.TOOLTIPTITLE, "确定" + strInfo + "当前选中项?");
            // Only an explicit yes goes on; false or null cancels without a message.
            if (blue != true)
            {
                return;
            }



            try
            {
                if (!ServiceConnect.SysConnect.UpdateBusinessSiteByState(BusModel))
                {
                    NotificationShow.ShowErrorBox(strInfo + "失败！");
                }
                else
                {
                    NotificationShow.ShowSuccessBox(strInfo + "成功！");
                    // The list reloads only after success, so the grid shows the new state.
                    Refresh();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 属性
        public ObservableCollection <BusinessSiteInfoModel> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList??(_businessSiteInfoList=new ObservableCollection<BusinessSiteInfoModel>()); }
            set {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        public BusinessSiteInfoModel SelectBusinessSiteInfo
        {
            // Returns a blank model when no row is selected, so StopCom reads the blank model's Id
            // and State.
            get { return _selectBusinessSiteInfo?? (_selectBusinessSiteInfo = new BusinessSiteInfoModel()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        #endregion



    }
}
