/*
 * Drives the hotel registration window. Construction loads the hotel record from the warehouse
 * service, adjusts the version label shown for link and OEM hotels, and splits the stored phone
 * into area code and number. It then sets a group of Visible/Collapsed strings that switch between
 * an entry form and a registration-info view, depending on whether a registration code is present.
 * RegisteredCommand is enabled only while the name, area code and phone are non-blank. Running it
 * rebuilds the phone, sends the record to HotelRegisterCodes and, on the success constant, raises
 * ShowWindowAgain.
 */
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.Client.Main.ViewModel
{
    public class RegisteredVm : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler ShowWindowAgain;
        /// <summary>
        /// Created on first read of RegisteredCommand and reused afterwards.
        /// </summary>
        private RelayCommand _registeredCommand = null;
        /// <summary>
        /// Backs Isenables; neither that property nor the direct assignments to this field raise
        /// PropertyChanged.
        /// </summary>
        private Boolean _isenable;
        /// <summary>
        /// 区号
        /// </summary>
        private string _areacode;
        /// <summary>
        /// 电话号
        /// </summary>
        private string _tellphone;
        /// <summary>
        /// 确定按钮
        /// </summary>
        private string _qdbtn;
        /// <summary>
        /// 注册窗口标题
        /// </summary>
        private string _disPlayName;

        /// <summary>
        /// 再次注册
        /// </summary>
        private string _againRegistered;

        /// <summary>
        /// 注册
        /// </summary>
        private string _registered;

        /// <summary>
        /// 注册码
        /// </summary>
        private string _registeredCode;

        /// <summary>
        /// 客户版本类型
        /// </summary>
        private string _version_type;

        /// <summary>
        /// 客户版本信息
        /// </summary>
        private string _version_info;

        /// <summary>
        /// 客户版本有效起止日期
        /// </summary>
        private string _userDate;

        /// <summary>
        /// OEM客户工号
        /// </summary>
        private string _worknum;

        /// <summary>
        /// 添加客户
        /// </summary>
        private THHotel _addHotel;

        /// <summary>
        /// 客户列表
        /// </summary>
        private ObservableCollection<THHotel> _thHotel;

        public RegisteredVm()
        {
            init();
        }

        /// <summary>
        /// Puts the window back into the code-entry state without reloading the hotel: title and
        /// code entry shown, info and worknum hidden, editing off, and, unlike the empty-code
        /// branch of init, Qdbtn shown and Registered hidden.
        /// </summary>
        public void RefreshEventArgs()
        {
            DisPlayName = "酒店软件注册";
            RegisteredCode = "Visible";
            AgainRegistered = "Collapsed";
            _isenable = false;
            UserDate = "Collapsed";
            Version_type = "Collapsed";
            Version_info = "Collapsed";
            Worknum = "Collapsed";
            Registered = "Collapsed";
            Qdbtn = "Visible"; 
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            try
            {
                // Any failure in this block, such as a service error, an empty list or a phone
                // without '-', is shown in an error message box and leaves the later fields unset.
                HotelList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchHHotel(new THHotel());//获取酒店资料
                if (HotelList == null)
                {
                    return;
                }
                // First throws on an empty collection, which lands in the catch below.
                AddHotel = HotelList.First();//给酒店赋值
                //客户端绑定注册信息时，如果版本号是客似云直连版，且该客户为连锁，则绑定客似云连锁版
                //如果版本号是客似云直连版，且该客户为OEM版本，则绑定专业版
                string versionType = AddHotel.VersionType;
                // versionType holds the value read before either change, so both checks compare
                // against it; when both pass, the later assignment wins and the label becomes 专业版.
                if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.IsLinkHotelVesion()&&versionType == "客似云直连版")
                {
                    AddHotel.VersionType = "客似云连锁版";
                }
                if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.IsOemVesion() && versionType == "客似云直连版")
                {
                    AddHotel.VersionType = "专业版";
                }
                // Example: "010-12345678" gives Areacode "010" and Tellphone "12345678"; parts
                // after a second '-' are dropped, and a value with no '-' makes telCode[1] throw.
                string[] telCode = AddHotel.Tel.Split('-');
                Areacode = telCode[0];
                Tellphone = telCode[1];
                // Some of these assignments go to backing fields and raise no PropertyChanged,
                // while Registered, Worknum and Qdbtn go through their setters. The strings are
                // WPF Visibility names: with no code, the code entry and Registered show; with a
                // code, the version, date and re-register elements show.
                if (String.IsNullOrEmpty(AddHotel.RegCode))//注册码为空
                {
                    this._disPlayName = "酒店软件注册";
                    this._registeredCode = "Visible";
                    this._againRegistered = "Collapsed";
                    this._userDate = "Collapsed";
                    this._version_info = "Collapsed";
                    this._version_type = "Collapsed";
                    Registered = "Visible";
                    Worknum = "Collapsed";
                    this._isenable = true;
                    Qdbtn = "Collapsed";
                }
                else
                {
                    // Worknum is not assigned in this branch and keeps its current value.
                    this._disPlayName = "酒店注册信息";
                    this._registeredCode = "Collapsed";
                    this._againRegistered = "Visible";
                    this._userDate = "Visible";
                    this._version_info = "Visible";
                    this._version_type = "Visible";
                    this._isenable = true;
                    Registered = "Collapsed";
                    Qdbtn = "Collapsed";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "系统提示", MessageBoxButton.OK, MessageBoxImage.Error);
            } 
        }

        #region 方法与命令
        /// <summary>
        /// 注册命令
        /// </summary>
        public ICommand RegisteredCommand
        {
            get
            {
                // CanExecute reads CanRegistered, which is IsValid, so the command is disabled
                // while any of the three required fields is blank.
                return _registeredCommand ??
                       (_registeredCommand = new RelayCommand(param => this.Registereds(),
                                                              param => this.CanRegistered));
            }
        }
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public Boolean Isenables
        {
            get { return _isenable; }
            set { _isenable = value; }
        }

        /// <summary>
        /// 是否可以注册
        /// </summary>
        public Boolean CanRegistered
        {
            get { return IsValid; }
        }
        /// <summary>
        /// 获取或设置客户区号
        /// </summary>
        public string Areacode
        {
            get
            {
                return _areacode;
            }
            set
            {
                _areacode = value;
                RaisePropertyChanged("Areacode");
            }
        }
        /// <summary>
        /// 获取或设置客户电话号
        /// </summary>
        public string Tellphone
        {
            get
            {
                return _tellphone;
            }
            set
            {
                _tellphone = value;
                RaisePropertyChanged("Tellphone");
            }
        }
        /// <summary>
        /// 获取或设置确定按钮的可见性
        /// </summary>
        public string Qdbtn
        {
            get
            {
                return _qdbtn;
            }
            set
            {
                _qdbtn = value;
                RaisePropertyChanged("Qdbtn");
            }
        }
        /// <summary>
        /// 获取或设置标题
        /// </summary>
        public string DisPlayName
        {
            get
            {
                return _disPlayName;
            }
            set
            {
                _disPlayName = value;
                RaisePropertyChanged("DisPlayName");
            }
        }

        /// <summary>
        /// 获取或设置再次注册
        /// </summary>
        public string AgainRegistered
        {
            get
            {
                return _againRegistered;
            }
            set
            {
                _againRegistered = value;
                RaisePropertyChanged("AgainRegistered");
            }
        }

        /// <summary>
        /// 获取或设置注册
        /// </summary>
        public string Registered
        {
            get
            {
                return _registered;
            }
            set
            {
                _registered = value;
                RaisePropertyChanged("Registered");
            }
        }

        /// <summary>
        /// 获取或设置客户注册码
        /// </summary>
        public string RegisteredCode
        {
            get
            {
                return _registeredCode;
            }
            set
            {
                _registeredCode = value;
                RaisePropertyChanged("RegisteredCode");
            }
        }

        /// <summary>
        /// 获取或设置客户版本类型
        /// </summary>
        public string Version_type
        {
            get
            {
                return _version_type;
            }
            set
            {
                _version_type = value;
                RaisePropertyChanged("Version_type");
            }
        }
        /// <summary>
        /// 获取或设置客户版本信息
        /// </summary>
        public string Version_info
        {
            get
            {
                return _version_info;
            }
            set
            {
                _version_info = value;
                RaisePropertyChanged("Version_info");
            }
        }

        /// <summary>
        /// 获取或设置客户版本有效起止日期
        /// </summary>
        public string UserDate
        {
            get
            {
                return _userDate;
            }
            set
            {
                _userDate = value;
                RaisePropertyChanged("UserDate");
            }
        }
        /// <summary>
        /// 获取或设置OEM客户工号
        /// </summary>
        public string Worknum
        {
            get
            {
                return _worknum;
            }
            set
            {
                _worknum = value;
                RaisePropertyChanged("Worknum");
            }
        }

        /// <summary>
        /// 获取或设置当前客户
        /// </summary>
        public THHotel AddHotel
        {
            // Never returns null: a missing hotel is replaced by a new THHotel, which is what
            // validation and Registereds work on if init returned early.
            get { return _addHotel ?? (_addHotel = new THHotel()); }
            set
            {
                _addHotel = value;
                RaisePropertyChanged("AddHotel");
            }
        }
        /// <summary>
        /// 获取或设置客户列表
        /// </summary>
        public ObservableCollection<THHotel> HotelList
        {
            // Also lazily created, so reading HotelList after null was assigned yields a new empty
            // collection rather than null.
            get { return _thHotel ?? (_thHotel = new ObservableCollection<THHotel>()); }
            set
            {
                _thHotel = value;
                RaisePropertyChanged("HotelList");
            }
        }



        /// <summary>
        /// 注册客户
        /// </summary>
        private void Registereds()
        {
            try
            {
                // Rebuilds Tel in the same area-number form that init splits; each part is
                // trimmed, so spaces around the '-' are dropped.
                AddHotel.Tel = Areacode.Trim()+"-"+Tellphone.Trim();
                AddHotel.Name = AddHotel.Name.Trim();
                // An empty or whitespace-only code stops here with a message and no service call.
                if (String.IsNullOrWhiteSpace(AddHotel.RegCode))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "注册码不能为空，请重新输入" });
                    return;
                }
                // Any result other than Common.Constants.SUCCESS is shown to the user as the
                // message text.
                string res = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.HotelRegisterCodes(AddHotel);
                if (res.Equals(Common.Constants.SUCCESS))
                {   
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "恭喜您注册成功" });
                    OnShowWindow();
                }
                else
                {

                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = res });
                }
            }
            catch (Exception)
            {
                // Every exception from this block ends in this same message, including one from a
                // null Areacode, Tellphone or Name reaching Trim, or from the service call.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "注册码不正确，请重新输入" });
            }

        }

        /// <summary>
        /// 验证规则
        /// </summary>
        private string error;

        public bool IsValid
        {
            get
            {
                // The first non-null error makes the record invalid; because all three names run
                // the same ValidateFirstName, one blank field fails every check.
                foreach (string propertyName in ValidatedProperties)
                    if (GetValidationError(propertyName) != null)
                        return false;
                return true;
            }
        }
        private string GetValidationError(string propertyName)
        {
            error = null;

            // The case labels must match the ValidatedProperties strings exactly; they are lookup
            // keys, not property names, and an unlisted name returns null.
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
        private string ValidateFirstName()
        {
            // Checks run in the order name, area code, phone, and the first blank one supplies the
            // message; for example, a Name of "  " returns the name message even when the phone is
            // also blank.
            if (IsStringMissing(AddHotel.Name))
            {
                return "名称不能为空！";
            }
            if (IsStringMissing(Areacode))
            {
                return "电话区号不能为空！";
            }
            if (IsStringMissing(Tellphone))
            {
                return "电话号码不能为空！";
            }

            return null;
        }
        #region 静态属性声明
        /// <summary>
        /// The order of these names sets the order IsValid checks them in; a name added here
        /// without a matching case in GetValidationError always passes.
        /// </summary>
        static readonly string[] ValidatedProperties = 
        {
                "_name",
                "AreaCode",
                "TellPhone"
           };
        #endregion
        /// <summary>
        /// Null, empty and whitespace-only strings all count as missing.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return
                String.IsNullOrEmpty(value) ||
                value.Trim() == String.Empty;
        }
        #endregion
        /// <summary>
        /// 再次注册方法
        /// </summary>
        protected virtual void OnShowWindow()
        {
            // Raising is skipped when there are no subscribers; subscribers receive this view
            // model as sender and EventArgs.Empty.
            if (ShowWindowAgain != null)
            {
                ShowWindowAgain(this, EventArgs.Empty);
            }
        }
    }
}
