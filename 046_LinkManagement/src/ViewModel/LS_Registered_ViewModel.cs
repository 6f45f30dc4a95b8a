/*
 * Drives the registration screen for one hotel code. The constructor looks up the hotel and splits
 * its phone into area code and number. It then sets a group of string properties, holding
 * Visibility names, so the view shows either the code-entry layout (no RegCode yet) or the
 * registered-info layout. The register command is enabled only while the name, area code and phone
 * are non-blank; running it sends the hotel to the warehouse service and, on success, raises
 * ShowWindowAgain. RefreshEventArgs resets the view strings to the code-entry layout.
 */
namespace LinkManagement.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using MELREVIO.Client.Services;
    using Common;
    using Common.Command;
    using Common.Event;
    using Common.ViewModelBase;
    using MELREVIO.Server.Models.Hotel;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    ///  LS_Registered_ViewModel
    /// </summary>
    public class LS_Registered_ViewModel : BaseViewModel,INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        ///   注册信息
        /// </summary>
        private RelayCommand _registeredCommand;

        /// <summary>
        ///   IsEnable
        /// </summary>
        private bool _isenable;

        /// <summary>
        ///   区号
        /// </summary>
        private string _areacode;

        /// <summary>
        ///   电话
        /// </summary>
        private string _tellphone;

        /// <summary>
        ///  桥多按钮
        /// </summary>
        private string _qdbtn;

        /// <summary>
        ///  显示的name
        /// </summary>
        private string _disPlayName;

        /// <summary>
        /// 版本提测修改
        /// </summary>
        private string _againRegistered;

        /// <summary>
        /// 输入注册码显示修改
        /// </summary>
        private string _registered;

        /// <summary>
        ///  酒店注册码
        /// </summary>
        private string _registeredCode;

        /// <summary>
        /// 版本信息类型
        /// </summary>
        private string _version_type;

        /// <summary>
        /// 版本信息
        /// </summary>
        private string _version_info;

        /// <summary>
        /// 软件到期时间
        /// </summary>
        private string _userDate;

        /// <summary>
        /// _worknum
        /// </summary>
        private string _worknum;

        /// <summary>
        /// THHotel
        /// </summary>
        private THHotel _addHotel;

        /// <summary>
        /// _thhotellist
        /// </summary>
        private ObservableCollection<THHotel> _thHotel;

        /// <summary>
        /// 异常信息
        /// </summary>
        private string error;
        /// <summary>
        /// Holds the success message after a registration; Registereds declares a local also named
        /// result, so only its this.result assignment writes here.
        /// </summary>
        public string result = string.Empty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// ///初始化
        /// </summary>
        /// <param name="hotelcode"></param>
        public LS_Registered_ViewModel(string hotelcode)
        {
            this.init(hotelcode);
        }

        /// <summary>
        /// reresh
        /// </summary>
        public void RefreshEventArgs()
        {
            // Puts every view string back to the code-entry layout with the extra button visible;
            // _isenable is written through the field, so no change notification is raised for it.
            this.DisPlayName = "酒店软件注册";
            this.RegisteredCode = "Visible";
            this.AgainRegistered = "Collapsed";
            this._isenable = false;
            this.UserDate = "Collapsed";
            this.Version_type = "Collapsed";
            this.Version_info = "Collapsed";
            this.Worknum = "Collapsed";
            this.Registered = "Collapsed";
            this.Qdbtn = "Visible";
        }

        /// <summary>
        /// Errors are not passed to the caller: any exception is shown in a message box and the
        /// rest of the setup is skipped.
        /// </summary>
        private void init(string hotelcode)
        {
            try
            {
                //判断酒店是否注册
                this.HotelList = ServiceConnect.WareHouseConnect.SearchHHotel(new THHotel() { HotelCode = hotelcode });
                // A null result leaves all view strings unset; an empty list instead makes First()
                // throw, which lands in the catch below.
                if (this.HotelList == null)
                {
                    return;
                }

                this.AddHotel = this.HotelList.First();
                // The original VersionType is kept so both checks test the stored value; if both
                // service checks pass, the second assignment wins.
                var versionType = this.AddHotel.VersionType;
                if (ServiceConnect.HotelConnect.IsLinkHotelVesion() && versionType == "客似云直连版")
                {
                    this.AddHotel.VersionType = "客似云连锁版";
                }
                if (ServiceConnect.HotelConnect.IsOemVesion() && versionType == "客似云直连版")
                {
                    this.AddHotel.VersionType = "专业版";
                }
                // The phone is stored as area code and number joined by '-': "A-B" gives Areacode
                // "A" and Tellphone "B", and anything after a second '-' is dropped. With no '-',
                // index 1 is out of range and the catch reports it.
                var tarr = this.AddHotel.Tel.Split('-');
                this.Areacode = tarr[0];
                this.Tellphone = tarr[1];
                // An empty RegCode selects the code-entry layout, otherwise the registered-info
                // layout. Most values are written to fields directly, so only Registered, Worknum
                // and Qdbtn raise notifications here; this runs from the constructor, before any
                // binding can read the object.
                if (string.IsNullOrEmpty(this.AddHotel.RegCode))
                {
                    this._disPlayName = "酒店软件注册";
                    this._registeredCode = "Visible";
                    this._againRegistered = "Collapsed";
                    this._userDate = "Collapsed";
                    this._version_info = "Collapsed";
                    this._version_type = "Collapsed";
                    this.Registered = "Visible";
                    this.Worknum = "Collapsed";
                    this._isenable = true;
                    this.Qdbtn = "Collapsed";
                }
                else
                {
                    this._disPlayName = "酒店注册信息";
                    this._registeredCode = "Collapsed";
                    this._againRegistered = "Visible";
                    this._userDate = "Visible";
                    this._version_info = "Visible";
                    this._version_type = "Visible";
                    this._isenable = true;
                    this.Registered = "Collapsed";
                    this.Qdbtn = "Collapsed";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

   
        #region 绑定命令


        #region 发送注册信息


        /// <summary>
        /// 发送注册信息
        /// </summary>
        public ICommand RegisteredCommand
        {
            get
            {
                // Created once; each can-execute query calls CanRegistered, which rechecks the
                // three required inputs.
                return _registeredCommand ?? (_registeredCommand = new RelayCommand(param =>
                {
                    Registereds();

                }, (param => CanRegistered)));
            }
        }

        /// <summary>
        /// Gets or sets Isenables
        /// </summary>
        public bool Isenables
        {
            get
            {
                return this._isenable;
            }

            set
            {
                // No change notification is raised, so bound controls are not told when this value
                // changes.
                this._isenable = value;
            }
        }

        /// <summary>
        ///   Gets or sets Areacode
        /// </summary>
        public string Areacode
        {
            get
            {
                return this._areacode;
            }

            set
            {
                this._areacode = value;
                this.RaisePropertyChanged("Areacode");
            }
        }

        /// <summary>
        ///   Gets or sets Tellphone
        /// </summary>
        public string Tellphone
        {
            get
            {
                return this._tellphone;
            }

            set
            {
                this._tellphone = value;
                this.RaisePropertyChanged("Tellphone");
            }
        }

        /// <summary>
        ///   Gets or sets Qdbtn
        /// </summary>
        public string Qdbtn
        {
            get
            {
                return this._qdbtn;
            }

            set
            {
                this._qdbtn = value;
                this.RaisePropertyChanged("Qdbtn");
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets DisPlayName
        /// </summary>
        public string DisPlayName
        {
            get
            {
                return this._disPlayName;
            }

            set
            {
                this._disPlayName = value;
                this.RaisePropertyChanged("DisPlayName");
            }
        }

        /// <summary>
        /// Gets or sets AgainRegistered
        /// </summary>
        public string AgainRegistered
        {
            get
            {
                return this._againRegistered;
            }

            set
            {
                this._againRegistered = value;
                this.RaisePropertyChanged("AgainRegistered");
            }
        }

        /// <summary>
        ///   Gets or sets Registered
        /// </summary>
        public string Registered
        {
            get
            {
                return this._registered;
            }

            set
            {
                this._registered = value;
                this.RaisePropertyChanged("Registered");
            }
        }

        /// <summary>
        ///   Gets or sets RegisteredCode
        /// </summary>
        public string RegisteredCode
        {
            get
            {
                return this._registeredCode;
            }

            set
            {
                this._registeredCode = value;
                this.RaisePropertyChanged("RegisteredCode");
            }
        }

        /// <summary>
        ///   Gets or sets Version_type
        /// </summary>
        public string Version_type
        {
            get
            {
                return this._version_type;
            }

            set
            {
                this._version_type = value;
                this.RaisePropertyChanged("Version_type");
            }
        }

        /// <summary>
        ///   Gets or sets Version_info
        /// </summary>
        public string Version_info
        {
            get
            {
                return this._version_info;
            }

            set
            {
                this._version_info = value;
                this.RaisePropertyChanged("Version_info");
            }
        }

        /// <summary>
        ///   Gets or sets UserDate
        /// </summary>
        public string UserDate
        {
            get
            {
                return this._userDate;
            }

            set
            {
                this._userDate = value;
                this.RaisePropertyChanged("UserDate");
            }
        }

        /// <summary>
        /// Gets or sets Worknum
        /// </summary>
        public string Worknum
        {
            get
            {
                return this._worknum;
            }

            set
            {
                this._worknum = value;
                this.RaisePropertyChanged("Worknum");
            }
        }

        /// <summary>
        /// Gets or sets AddHotel
        /// </summary>
        public THHotel AddHotel
        {
            get
            {
                // Never null: a blank THHotel is created on first read, so registration and
                // validation can read AddHotel even when init returned early.
                return this._addHotel ?? (this._addHotel = new THHotel());
            }

            set
            {
                this._addHotel = value;
                this.RaisePropertyChanged("AddHotel");
            }
        }

        /// <summary>
        /// Gets or sets HotelList
        /// </summary>
        public ObservableCollection<THHotel> HotelList
        {
            get
            {
                return this._thHotel ?? (this._thHotel = new ObservableCollection<THHotel>());
            }

            set
            {
                this._thHotel = value;
                this.RaisePropertyChanged("HotelList");
            }
        }

        #endregion

        #region EventMethod

        #region Public Events

        /// <summary>
        /// The show window again.
        /// </summary>
        public event EventHandler ShowWindowAgain;

        #endregion

        #region Methods

        /// <summary>
        /// The on show window.
        /// </summary>
        protected virtual void OnShowWindow()
        {
            // Copied to a local first so the null check and the call see the same delegate even if
            // a handler is removed in between.
            var handler = this.ShowWindowAgain;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #endregion

        #region 注册
        /// <summary>
        /// 注册
        /// </summary>
        private void Registereds()
        {
            try
            {

                // Area code and number are joined back with '-', the same format init splits on.
                this.AddHotel.Tel = this.Areacode + "-" + this.Tellphone;
                this.AddHotel.Name = this.AddHotel.Name.Trim();
                // A blank RegCode stops here with a message, and the service is not called.
                if (string.IsNullOrWhiteSpace(this.AddHotel.RegCode))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "注册码不能为空，请重新输入" });
                    return;
                }
                // This local result shadows the public result field; the service reply is compared
                // with Constants.SUCCESS and shown as-is when it differs.
                var result = ServiceConnect.WareHouseConnect.HotelRegisterCodes(this.AddHotel);
                if (result.Equals(Constants.SUCCESS))
                {
                    this.result = "恭喜您注册成功";
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "恭喜您注册成功" });
                    // ShowWindowAgain is raised only after a successful registration.
                    OnShowWindow();
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = result });
                }
            }
            catch (Exception)
            {
                // Every exception in the try, whether from trimming the name, the service call or
                // an event handler, is reported with this one fixed message.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "注册码不正确，请重新输入" });
            }
        }
        #endregion

        #region 检查

        /// <summary>
        /// 检查输入的属性
        /// </summary>
        public bool CanRegistered
        {
            get
            {
                return IsValid;
            }
        }

        /// <summary>
        /// 检查验证
        /// </summary>
        static readonly string[] ValidatedProperties ={ "_name", "AreaCode", "TellPhone" };

        /// <summary>
        /// 输入是否有效
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Stops at the first name whose check returns a message; each of the three names
                // leads to ValidateFirstName, so the result equals that single check.
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 检查属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        string GetValidationError(String propertyName)
        {
            // The result is also kept in the error field; a name not in the switch yields null,
            // which counts as valid.
            error = null;

            switch (propertyName)
            {
                case "_name":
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
        /// Checks the hotel name, area code and phone in that order and returns the message for the
        /// first blank one, or null when all three have text.
        /// </summary>
        string ValidateFirstName()
        {
            if (IsStringMissing(this.AddHotel.Name))
                return "名称不能为空！";

            if (IsStringMissing(this.Areacode))
                return "电话区号不能为空！";

            if (IsStringMissing(this.Tellphone))
                return "电话号码不能为空！";

            return null;
        }


        /// <summary>
        /// True for null, empty or whitespace-only text: "  " trims to empty and counts as missing.
        /// </summary>
        static bool IsStringMissing(string value)
        {
            return
                String.IsNullOrEmpty(value) ||
                value.Trim() == String.Empty;
        }

        #endregion
    }
}
