/*
 * Backs the dialog that edits one hotel record or adds a new one under the same link code. The
 * constructor calls Refresh, which loads the record through SearchHHotel, splits its Tel into
 * AreaCode and TellPhone, and keeps the loaded name and phone in static fields. SaveCommand is
 * enabled only while IsValid passes. Save rebuilds the phone, checks the logo size, sends the
 * record through UpdateorAddHHotel and reports the result. A save the server takes clears the
 * confirm flag that IsValid reads, and raises ShowWindowAgain.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.ViewModelBase;
using GuestInformation.View;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;

namespace LinkManagement.ViewModel
{
    public class LS_AddHotelInfo_ViewModel : BaseViewModel
    {
        #region 公共属性

        /// <summary>
        /// Set once by the constructor after Refresh: 6 when the customized config "LengthArea" is
        /// on, otherwise 4. Its setter raises no property change.
        /// </summary>
        private int _areaLength=4;

        public int AreaLength
        {
            get { return _areaLength; }
            set { _areaLength = value; }
        }

        /// <summary>
        /// Refresh sets this to true when the loaded hotel has no RegCode and on the new-hotel
        /// path. Nothing in this class sets it back to false, and like AreaLength its setter raises
        /// no property change.
        /// </summary>
        private bool _regEnable=false;

        public bool RegEnable
        {
            get { return _regEnable; }
            set { _regEnable = value; }
        }

        #endregion

        #region 私有属性

        private RelayCommand _saveCommand;		//保存信息

        /// <summary>
        /// Name and Tel as Refresh loaded them. Being static, they are shared by every instance of
        /// this view model. For a registered hotel, Save compares the edited name and phone against
        /// them.
        /// </summary>
        private static string _HotelName;

        private static string _phone;

        /// <summary>
        /// Scratch slot for GetValidationError, reset to null at the start of every call.
        /// </summary>
        private string error;

        private string _tellphone;

        private string _areacode;
	        
        /// <summary>
        /// Starts true and is cleared by a save the server takes, which makes validation fail and
        /// so blocks a second submit from the same dialog.
        /// </summary>
        private bool _Comfirm= true;

        private bool _Cancel = true;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LS_AddHotelInfo_ViewModel(string hotelcode)
        {

            #region 初始化

            this.DisPlayName = "酒店信息维护";

            Refresh(hotelcode);

            if (ServiceConnect.HotelConnect.ChkCustomizedConfig("LengthArea"))
            {
                this.AreaLength = 6;
            }
            #endregion
        }
        #endregion

        #region public function

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh(string hotelcode)
        {
            try
            {
                this.HotelList=ServiceConnect.WareHouseConnect.SearchHHotel(new THHotel(){HotelCode=hotelcode});

                // A null or empty list leaves AddHotel, the phone fields and RegEnable unchanged.
                if (!this.HotelList.Any())
                    return;

                // Starts from a blank hotel. The edit branch replaces it with the loaded entry,
                // and the new branch fills it with fields copied from the first list entry.
                AddHotel = new THHotel();

                string RegCode=string.Empty;

                if (!string.IsNullOrEmpty(hotelcode))
                {
                    // For an existing hotel, AddHotel becomes the loaded entry itself, so field
                    // edits change the object held in HotelList.
                    AddHotel = this.HotelList.First();

                    // Tel is split on '-': "0571-88886666" gives AreaCode "0571" and TellPhone
                    // "88886666". With more dashes only the first two parts are kept, and with
                    // none, tel[1] throws IndexOutOfRangeException.
                    string[] tel = this.HotelList.First().Tel.Split('-');
                    this.TellPhone = tel[1];
                    this.AreaCode = tel[0]; 

                    this.HotelLogo = this.AddHotel.HotelLogo;

                    this.BarCodeLogo = this.AddHotel.BarcodeLogo;

                    _phone = this.AddHotel.Tel;
                    _HotelName = this.AddHotel.Name;

                    RegCode =this.AddHotel.RegCode;

                }
                else
                {
                    // For a new hotel there is no hotel code yet and the client count is 0. Link
                    // code, use date, version and version type are taken from the first hotel
                    // SearchHHotel returned for the empty code.
                    AddHotel.Client_num = 0;

                    AddHotel.HotelCode = string.Empty;

                    AddHotel.LinkCode = this.HotelList.First().LinkCode;

                    AddHotel.UseDate = this.HotelList.First().UseDate;
                    AddHotel.Version = this.HotelList.First().Version;
                    AddHotel.VersionType = this.HotelList.First().VersionType;

                }

                // RegCode stays empty on the new-hotel path, so a new hotel always gets RegEnable
                // true.
                if (string.IsNullOrEmpty(RegCode))
                {
                    RegEnable = true;
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, so any exception here reaches the caller, including the
                // one from a Tel without '-'.
                throw;
            }
        }

        /// <summary>
        /// Raised only after a save the server takes, just before OnNotfityViewEvent(null).
        /// </summary>
        public event EventHandler ShowWindowAgain;

        protected virtual void OnShowWindow()
        {
            // The delegate is copied before the null check, so a handler removed between the check
            // and the call cannot turn it null.
            EventHandler handler = ShowWindowAgain;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region Command

        /// <summary>
        /// 保存酒店信息
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // Created once and cached. Its can-execute is CanSave, which runs the full
                // validation each time it is queried.
                return _saveCommand ?? (_saveCommand = new RelayCommand(param => Save(), param => CanSave));
            }
        }

        
        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // A fresh object is sent rather than AddHotel itself. Tel is rebuilt from the two
            // edited parts, e.g. AreaCode "010" and TellPhone "12345678" give "010-12345678". A
            // null AccessToken is sent as "HRD".
            THHotel _tmpHotel = new THHotel()
            {
                Id=this.AddHotel.Id,
                LinkCode=this.AddHotel.LinkCode,
                HotelCode=this.AddHotel.HotelCode,//酒店编码
                Name = this.AddHotel.Name,//酒店名称
                Linkman = this.AddHotel.Linkman,//联系人
                Tel = this.AreaCode+"-"+this.TellPhone,//电话
                Fax = this.AddHotel.Fax,//传真
                Address = this.AddHotel.Address,//地址
                WebAddr = this.AddHotel.WebAddr,
                ReserveTel = this.AddHotel.ReserveTel,
                QlyHotelCode=this.AddHotel.QlyHotelCode,
                HotelLogo = HotelLogo,
                Client_num=AddHotel.Client_num,
                BarcodeLogo = BarCodeLogo,
                AccessToken = this.AddHotel.AccessToken==null?"HRD":this.AddHotel.AccessToken,
            };

            // A logo over 52250 bytes shows a size message and returns before anything is sent,
            // leaving _Comfirm as it was.
            if (!IsImageSizeMissing(HotelLogo))
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                {
                    Message = "酒店标志图片太大建议为50kb以内"
                });
                return;
            }

            // For a registered hotel, a name or phone that differs from what Refresh loaded blanks
            // QlyHotelCode in the record sent.
            if (!string.IsNullOrEmpty(this.AddHotel.RegCode))
            {
                if (!_tmpHotel.Name.Equals(_HotelName) || !_tmpHotel.Tel.Equals(_phone))
                {
                    _tmpHotel.QlyHotelCode = string.Empty;
                }
            }
            string result=ServiceConnect.WareHouseConnect.UpdateorAddHHotel(_tmpHotel);
            // Only a save the server takes blocks a resubmit; after a failure or a duplicate the
            // input can be fixed and saved again, as after a rejected logo.
            _Comfirm = result.Equals(Constants.ERROR0) || result.Equals(Constants.ERROR2);

            // In the registered case, a changed name or phone shows only the registration message
            // and returns, whatever the result was. No result message is shown, ShowWindowAgain is
            // not raised and no view notification is made.
            if (!string.IsNullOrEmpty(this.AddHotel.RegCode))
            {
                if (!_tmpHotel.Name.Equals(_HotelName) || !_tmpHotel.Tel.Equals(_phone))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message="注册码失效!"
                    });
                    return;
                }
                // ERROR0 and ERROR2 are the only results treated as failures. Any other string
                // counts as success.
                if (result.Equals(Constants.ERROR0))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message="保存失败"
                    });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message="酒店已存在"
                    });
                }
                else
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message="保存成功"
                    });
                    OnShowWindow();
                    OnNotfityViewEvent(null);
                }
            }
            else
            {
                // The unregistered branch reports results the same way, without checking name or
                // phone.
                if (result.Equals(Constants.ERROR0))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message = "保存失败"
                    });
                }
                else if (result.Equals(Constants.ERROR2))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message = "酒店已存在"
                    });
                }
                else
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs()
                    {
                        Message = "保存成功"
                    });
                    OnShowWindow();
                    OnNotfityViewEvent(null);
                }
            }
        }

        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Same value as IsValid. It serves as the can-execute of SaveCommand.
        /// </summary>
        public bool CanSave
        {
            get
            {
                return IsValid;
            }
        }

        #region 错误提示
        /// <summary>
        /// 错误提示
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Each of the three validated names runs the same ValidateFirstName, which checks every
        /// field. IsValid therefore repeats one check up to three times and stops at the first
        /// error. Any other name gives null.
        /// </summary>
        private string GetValidationError(string propertyName)
        {
            error = null;

            switch (propertyName)
            {
                case "_name"://名称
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

        private string ValidateFirstName()
        {
            // Checks run in order: name, phone, area code, then the resubmit block. Only the first
            // message that applies is returned, so an empty name with an empty phone gives only
            // the name message.
            if (IsStringMissing(this.AddHotel.Name))
            {
                return "名称不能为空！";
            }
            if (IsStringMissing(this.TellPhone))
            {
                return "电话不能为空！";
            }
            if (IsStringMissing(this.AreaCode))
            {
                return "电话区号不能为空";
            }
            if (!_Comfirm)
            {
                return "当前已经保存，不允许二次提交";
            }
            return null;
        }

        private static bool IsStringMissing(string value)
        {
            // Null, empty and whitespace-only strings all count as missing: "  " is missing, " a"
            // is not.
            return String.IsNullOrEmpty(value) || value.Trim() == String.Empty;
        }

        /// <summary>
        /// True means the image may be saved: either null, or at most 52250 bytes. For example,
        /// 52251 bytes gives false.
        /// </summary>
        private static bool IsImageSizeMissing(byte[] imagebytes)
        {
            bool result = true;
            if (imagebytes != null && imagebytes.Length > 52250)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The names GetValidationError switches on. "_name" is only a case label there, not a
        /// member of this class.
        /// </summary>
        private static readonly string[] ValidatedProperties = 
        { 
            "_name",
            "AreaCode",
            "TellPhone"
        }; 
        #endregion


        /// <summary>
        /// TellPhone and AreaCode are set by Refresh and read by validation and Save. Neither
        /// setter raises a property change.
        /// </summary>
        public string TellPhone
        {
            get
            {
                return this._tellphone;
            }

            set
            {
                this._tellphone = value;
            }
        }
        public string AreaCode
        {
            get
            {
                return this._areacode;
            }

            set
            {
                this._areacode = value;
            }
        }

        private THHotel _addHotel;

        /// <summary>
        /// Never returns null: the first read creates an empty THHotel, so validation can read Name
        /// before any record is loaded.
        /// </summary>
        public THHotel AddHotel
        {
            get
            {
                return _addHotel ?? (_addHotel = new THHotel());
            }
            set
            {
                _addHotel = value;
                this.RaisePropertyChanged("AddHotel");
            }
        }

        private ObservableCollection<THHotel> _thHotel;

        /// <summary>
        /// Also never null on read. Refresh assigns the SearchHHotel result and raises HotelList.
        /// </summary>
        public ObservableCollection<THHotel> HotelList
        {
            get
            {
                return _thHotel ?? (_thHotel = new ObservableCollection<THHotel>());
            }
            set
            {
                _thHotel = value;
                this.RaisePropertyChanged("HotelList");
            }
        }

        #region Hotel

        private byte[] _hotelLogo;

        public byte[] HotelLogo
        {
            get
            {
                return _hotelLogo;
            }
            set
            {
                _hotelLogo = value;
                this.RaisePropertyChanged("HotelLogo");
            }
        }
        #endregion

        #region BarcodeLogo

        private byte[] _barCodeLogo;

        public byte[] BarCodeLogo
        {
            get
            {
                return _barCodeLogo;
            }
            set
            {
                _barCodeLogo = value;
                this.RaisePropertyChanged("BarCodeLogo");
            }
        }
        #endregion

        /// <summary>
        /// Exposes the resubmit flag. Save writes the field directly, so a save raises no Confirm
        /// notification.
        /// </summary>
        public bool Confirm
        {
            get
            {
                return _Comfirm;
            }
            set
            {
                _Comfirm = value;
                this.RaisePropertyChanged("Confirm");
            }
        }

        public bool Cancel
        {
            get
            {
                return _Cancel;
            }
            set
            {
                _Cancel = value;
                this.RaisePropertyChanged("Cancel");
            }
        }
        #endregion
    }
}
