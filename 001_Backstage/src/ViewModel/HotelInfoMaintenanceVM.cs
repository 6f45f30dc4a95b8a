/*
 * Loads the hotel record and lets the user edit its name, phone and logos, then saves it back
 * through the warehouse service. The constructor calls Refresh, which takes the first hotel
 * returned. Refresh splits the stored phone into area code and number, and records the loaded name
 * and phone in static fields. SaveCommand is enabled only while validation passes. Save rebuilds
 * the phone, rejects oversized logos, and blanks a registered hotel's QlyHotelCode when its name
 * or phone has changed. It then reports the service's reply.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using System;
using Common;

namespace Backstage.ViewModel
{
    /// <summary>
    /// 酒店信息维护
    /// </summary>
    public class HotelInfoMaintenanceVM : BaseViewModel, INotifyPropertyChanged
    {

        #region 
        /// <summary>
        /// Created on the first read of SaveCommand and reused after that, so the view always gets
        /// the same command object.
        /// </summary>
        private RelayCommand _saveCommand;

        /// <summary>
        /// These are the keys IsValid feeds to GetValidationError. Each key selects the same check,
        /// which tests name, phone and area code together, so the key names do not narrow what is
        /// tested.
        /// </summary>
        private static readonly string[] ValidatedProperties = new string[] { "_name", "AreaCode", "TellPhone" };

        /// <summary>
        /// Static, so it is shared by every instance. Refresh records the loaded hotel name here
        /// and Save compares against it, so the last Refresh of any instance sets the baseline.
        /// </summary>
        private static string _HotelName;
        /// <summary>
        /// Static baseline holding the raw Tel text from the last Refresh. Save compares the
        /// rebuilt phone against it.
        /// </summary>
        private static string _phone;
        /// <summary>
        /// Holds the message from the latest GetValidationError call. It is reset to null at the
        /// start of each call.
        /// </summary>
        private string error;
        #endregion
        #region 属性

        /// <summary>
        /// Refresh only ever sets this to true, and only when the loaded hotel has no registration
        /// code. The setter raises no change notification.
        /// </summary>
        public bool RegEnable
        {
            get { return _regEnable; }
            set { _regEnable = value; }
        }

        private bool _regEnable;
        /// <summary>
        /// 酒店电话号码
        /// </summary>
        public string TellPhone
        {
            // This is the phone number without its area code. Refresh fills it from the second
            // dash-separated piece of Tel, or from the whole Tel when there is no dash. Like
            // AreaCode and Accesstoken, it raises no change notification.
            get { return _tellphone; }
            set { _tellphone = value; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        private string _tellphone;

        /// <summary>
        /// accesstoken
        /// </summary>
        public string Accesstoken
        {
            // Refresh copies this from the loaded hotel. Save takes the token it sends from
            // AddHotel, not from this property.
            get { return _access_token; }
            set { _access_token = value; }
        }
        /// <summary>
        /// 保存accesstoken
        /// </summary>
        private string _access_token;
        /// <summary>
        /// 酒店电话区号
        /// </summary>
        public string AreaCode
        {
            // Refresh fills this from the text before the first dash of Tel, or leaves it empty
            // when Tel has no dash. Validation requires it to be non-blank.
            get { return _areacode; }
            set { _areacode = value; }
        }

        private string _areacode;

        public THHotel AddHotel
        {
            // Created empty on first read, so bindings, validation and Save never see null here.
            // Refresh replaces it with the first hotel from the service.
            get { return _addHotel ?? (_addHotel = new THHotel()); }
            set
            {
                _addHotel = value;
                RaisePropertyChanged("AddHotel");
            }
        }
        private THHotel _addHotel;

        public ObservableCollection<THHotel> HotelList
        {
            // Never returns null. A null assignment, such as a search that finds nothing, is
            // replaced by a new empty collection on the next read.
            get { return _thHotel??(_thHotel=new ObservableCollection<THHotel>()); }
            set
            {
                _thHotel = value;
                RaisePropertyChanged("HotelList");
            }
        }
        private ObservableCollection<THHotel> _thHotel;
        /// <summary>
        /// 酒店Logo
        /// </summary>
        public byte[] HotelLogo
        {
            // Raw image bytes. Save refuses to proceed when this is longer than 52250 bytes, while
            // null passes.
            get { return _hotelLogo; }
            set
            {
                _hotelLogo = value;
                RaisePropertyChanged("HotelLogo");
            }
        }
        private byte[] _hotelLogo;

        /// <summary>
        /// 条码Logo
        /// </summary>
        public byte[] BarCodeLogo
        {
            // Sent as given in Save. No size check applies to the barcode image.
            get { return _barCodeLogo; }
            set
            {
                _barCodeLogo = value;
                RaisePropertyChanged("BarCodeLogo");
            }
        }
        private byte[] _barCodeLogo;
        #endregion
        #region 构造函数

        public HotelInfoMaintenanceVM()
        {
            // Sets the inherited display name and then loads the hotel immediately, so any
            // exception from Refresh escapes the constructor.
            DisPlayName = "酒店信息维护";
            Refresh();
             
        }

        public void Refresh()
        {
            try
            {
                // Passes a freshly created THHotel to the search and keeps only the first result;
                // any further hotels are ignored.
                HotelList = ServiceConnect.WareHouseConnect.SearchHHotel(new THHotel());
                // Because the HotelList getter turns null into an empty collection, an empty
                // result arrives here as Count 0. Returning early leaves AddHotel, the phone
                // fields and the static baselines unchanged.
                if (HotelList==null || HotelList.Count == 0)
                {
                    return;
                }
                AddHotel = HotelList.First();
                // Splitting on '-' separates area code and number. For example, "0571-8888" gives
                // AreaCode "0571" and TellPhone "8888". "8888" alone gives an empty AreaCode. A
                // null Tel gives one empty piece, leaving both empty. "a-b-c" keeps "a" and "b"
                // and drops "c".
                string[] _PhoneInfo = (AddHotel.Tel ?? string.Empty).Split('-');
                // The baselines must be captured here, before any edit, so that Save can tell
                // whether a registered hotel's name or phone has changed.
                _HotelName = AddHotel.Name;
                HotelLogo= AddHotel.HotelLogo;
                BarCodeLogo = AddHotel.BarcodeLogo;
                // Keeps the raw Tel rather than the split parts, so Save compares its rebuilt
                // "area-number" text against exactly what was loaded.
                _phone = AddHotel.Tel;
               
                AreaCode = _PhoneInfo.Length > 1 ? _PhoneInfo[0] : string.Empty;
                TellPhone  = _PhoneInfo.Length > 1 ? _PhoneInfo[1] : _PhoneInfo[0];
                Accesstoken = AddHotel.AccessToken;
                if (string.IsNullOrEmpty(AddHotel.RegCode))//注册码是空的说明没有注册
                {
                    RegEnable =true;

                }
            }
            catch (Exception)
            {

                // Rethrows the original exception unchanged, so callers, including the
                // constructor, receive the same failure and stack.
                throw;
            }
           
           

        }
        #endregion
        #region 命令

        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // The command parameter is ignored. The can-execute check reads CanSave, which
                // reruns the whole validation each time it is queried.
                return _saveCommand ??
                       (_saveCommand = new RelayCommand(param => Save(), param => CanSave));
            }
        }

        #endregion
        #region 方法
        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
           
            // Builds a fresh object to send instead of sending AddHotel itself. Most fields are
            // copied from AddHotel, but Tel is rebuilt from the two phone fields and the logos
            // come from this view model. For example, AreaCode "010" with TellPhone "1234" gives
            // Tel "010-1234".
            var _hhotel = new THHotel()
            {
               Id = AddHotel.Id,
               LinkCode = AddHotel.LinkCode,
               HotelCode = AddHotel.HotelCode,
               Name = AddHotel.Name,
               Linkman = AddHotel.Linkman,
               Tel = AreaCode + "-" + TellPhone,
               Fax = AddHotel.Fax,
               Address = AddHotel.Address,
               WebAddr = AddHotel.WebAddr,
               ReserveTel = AddHotel.ReserveTel,
               QlyHotelCode = AddHotel.QlyHotelCode,
               HotelLogo = HotelLogo,
               BarcodeLogo = BarCodeLogo,
               Client_num = AddHotel.Client_num,
                AccessToken = AddHotel.AccessToken
            };
            #region 图片判断
            // The helper returns true when the logo is acceptable, so false means it is too large.
            // In that case Save returns before anything reaches the service.
            bool isvalidate = IsImageSizeMissing(HotelLogo);
            if (!isvalidate)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "酒店标志图片太大建议为50kb以内" });
                return;
            }
            #endregion
            #region 注册码判断
            //已注册状态
            if (!string.IsNullOrEmpty(AddHotel.RegCode))
            {
                //编写的文本框发生了变化
                if (!_hhotel.Name.Equals(_HotelName) || !_hhotel.Tel.Equals(_phone))
                {
                    // A registered hotel whose name or rebuilt Tel differs from the Refresh
                    // baselines, by ordinal case-sensitive comparison, has its QlyHotelCode
                    // blanked before sending. For example, a loaded Tel "8888" with AreaCode now
                    // "010" becomes "010-8888" and counts as changed.
                    _hhotel.QlyHotelCode = string.Empty;
                }
            }
            #endregion
            // The reply is a status string compared with Constants values below. Any reply other
            // than ERROR0 or ERROR2 is treated as success.
            string _data = ServiceConnect.WareHouseConnect.UpdateorAddHHotel(_hhotel);
            if (!string.IsNullOrEmpty(AddHotel.RegCode))
            {
                if (!_hhotel.Name.Equals(_HotelName) || !_hhotel.Tel.Equals(_phone))
                {
                    // On this path the reply is not inspected and no view notification is raised.
                    // The user is only told that the registration code is no longer valid.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "注册码失效!" });
                    return;
                }
                else
                {
                    if (_data.Equals(Constants.ERROR0))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" });
                        return;
                    }
                    else if (_data.Equals(Constants.ERROR2))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "酒店已存在" });
                        return;
                    }
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                    // Notifies the view through the inherited event, but only after a reply that
                    // signals success.
                    OnNotfityViewEvent(null);

                }
            }
            else
            {
                // For an unregistered hotel, replies are handled exactly as in the registered,
                // unchanged case above.
                if (_data.Equals(Constants.ERROR0))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存失败" });
                    return;
                }
                else if (_data.Equals(Constants.ERROR2))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "酒店已存在" });
                    return;
                }
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "保存成功" });
                OnNotfityViewEvent(null);
            }
            
        }
        #endregion
        #region 验证
        /// <summary>
        /// 判断是否能保存
        /// </summary>
        public bool CanSave
        {
            // Reruns the full validation on every read, so the command's enabled state follows the
            // current field values.
            get { return IsValid; }
        }
        /// <summary>
        /// 验证
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Stops at the first key that reports an error. Because every key runs the same
                // check, the first iteration decides the result.
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 验证属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private string GetValidationError(string propertyName)
        {
            // Cleared first, so a key matching no case returns null, which means valid.
            error = null;

            switch (propertyName)
            {
                case "_name":
                    // All three keys call the same method, so each reports the first failure among
                    // name, phone and area code, checked in that order.
                    error = ValidateFirstName();
                    break;
                case "AreaCode":
                    error = ValidateFirstName();
                    break;
                case "TellPhone":
                    error = ValidateFirstName();
                    break;
            }
            return error;
        }

        /// <summary>
        /// 验证姓名
        /// </summary>
        /// <returns></returns>
        private string ValidateFirstName()
        {
            // Checks in a fixed order and returns only the first failure, so an empty name masks
            // missing phone fields. The returned text is the message shown to the user.
            if (IsStringMissing(AddHotel.Name))
                return "名称不能为空！";
            if (IsStringMissing(TellPhone))
                return "电话不能为空！";
            if (IsStringMissing(AreaCode))
                return "电话区号不能为空";
            return null;
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 判断二进制图片大小
        /// </summary>
        /// <param name="imagebytes"></param>
        /// <returns></returns>
        private static bool IsImageSizeMissing(byte[] imagebytes)
        {
            // True means acceptable. Null or a length of up to 52250 bytes passes; 52251 and above
            // fails.
            var flag = true;
            //判断一下图片的大小
            //<50kb
            if (imagebytes != null && imagebytes.Length > 52250)
            {
                flag = false;

            }
            return flag;
        }
        /// <summary>
        /// 判断字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsStringMissing(string value)
        {
            // Treats null, empty and whitespace-only text alike, so "  " counts as missing.
            return
                string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
        #endregion
    }
}
