/*
 * Builds the interface settings model with every offered connection type and fills it from the
 * current hotel's stored TelSystem record. The type list is a "请选择对接类型" placeholder followed by
 * the ToString names of seven TelSystem members, and the placeholder starts selected. The server
 * lookup runs in the constructor, so creating this view model always makes a GetTelSystem call for
 * the logged-in user's hotel code.
 */
using MELREVIO.Shared.BaseModel;
using Model.TelSystem;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Client.Services;

namespace Common.TelephoneFee.ViewModel
{
    public class InterfaceSettingVM : MELREVIO.Shared.BaseModel.BaseViewModel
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
        public InterfaceSettingVM()
        {
            telSetting = new TelSetting();
            telSetting.TelTypeList.Clear();
            telSetting.TelTypeList.Add("请选择对接类型");
            telSetting.TelTypeList.Add(TelSystem.Records.ToString());
			telSetting.TelTypeList.Add(TelSystem.ThreeCJ.ToString());
            telSetting.TelTypeList.Add(TelSystem._411.ToString());
            telSetting.TelTypeList.Add(TelSystem.ASU.ToString());
            telSetting.TelTypeList.Add(TelSystem.ZhongXing.ToString());
            telSetting.TelTypeList.Add(TelSystem.Sihua.ToString());
            telSetting.TelTypeList.Add(TelSystem.Resend.ToString());
            telSetting.SelectTelType = "请选择对接类型";

            //加载当前选中项
            MELREVIO.Server.NewModel.Common.TelSystem condition = new MELREVIO.Server.NewModel.Common.TelSystem();
            // The current user must be a THUser. Any other user type makes this cast throw
            // InvalidCastException.
            condition.HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode;
            MELREVIO.Server.NewModel.Common.TelSystem result = ServiceConnect.HotelConnect.GetTelSystem(condition);
            // A null TypeName is taken to mean no stored setting, which leaves the placeholder and
            // defaults in place. Otherwise the stored type replaces the placeholder, and IsOpen is
            // copied into isReboot.
            if (result.TypeName != null)
            {
                telSetting.isReboot = result.IsOpen;
                telSetting.SelectTelType = result.TypeName;
                telSetting.FilePath = result.FilePath;
				telSetting.SerialNumber = result.SerialNumber;
                telSetting.IsWakeUpOpen = result.IsWakeUpOpen;
                telSetting.WakeUpSerialNumber = result.WakeUpSerialNumber;
                telSetting.Ip = result.Ip;
                telSetting.Port = result.Port;
            }
        }
        #endregion
    }
}
