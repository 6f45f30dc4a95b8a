/*
 * Builds the connection settings model for a screen that offers only the Records type besides the
 * placeholder, then loads the current hotel's stored TelSystem record. The server lookup runs
 * inside the constructor, keyed by the logged-in user's hotel code.
 */
using Model.TelSystem;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Client.Services;

namespace Common.TelephoneFee.ViewModel
{
    /// <summary>
    /// 对接设置
    /// </summary>
    public class ParamsSettingVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region private
        private TelSetting _telSetting;
        #endregion
        #region public
        public TelSetting telSetting
        {
            get { return _telSetting; }
            set { _telSetting = value; RaisePropertyChanged("telSetting"); }
        }
        #endregion

        #region structor
        public ParamsSettingVM()
        {
            telSetting = new TelSetting();
            telSetting.TelTypeList.Clear();
            telSetting.TelTypeList.Add("请选择对接类型");
            telSetting.TelTypeList.Add(TelSystem.Records.ToString());
            telSetting.SelectTelType = "请选择对接类型";
            MELREVIO.Server.NewModel.Common.TelSystem condition = new MELREVIO.Server.NewModel.Common.TelSystem();
            // Throws InvalidCastException if the current user is not a THUser.
            condition.HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode;
            MELREVIO.Server.NewModel.Common.TelSystem result = ServiceConnect.HotelConnect.GetTelSystem(condition);
            // Copies only IsOpen (into isReboot), TypeName and FilePath. A stored TypeName other
            // than Records still becomes SelectTelType even though it is not in TelTypeList.
            if (result.TypeName != null)
            {
                telSetting.isReboot = result.IsOpen;
                telSetting.SelectTelType = result.TypeName;
                telSetting.FilePath = result.FilePath;
            }
        }
        #endregion
    }
}
