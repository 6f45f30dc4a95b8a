/*
 * Drives a hotel registration view. At construction it loads the current hotel record through
 * ServiceConnect and rewrites its version type in two service-dependent cases. It also splits the
 * telephone into area code and number, and sets string properties holding "Visible" or "Collapsed"
 * depending on whether the hotel already has a registration code. The register command is enabled
 * only while name, area code and number are all non-blank. Running it joins the phone parts,
 * submits the hotel, and raises ShowWindowAgain on success. Exceptions in loading or registering
 * are shown in message boxes rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.Client.Main.ViewModel{
    public class RegisteredVm : BaseViewModel, INotifyPropertyChanged {
        private bool _isenable;
        private string _areacode;
        private string _tellphone;
        private string _qdbtn;
        private string _disPlayName;
        private string _againRegistered;
        private string _registered;
        private string _registeredCode;
        private string _version_type;
        private string _version_info;
        private string _userDate;
        private string _worknum;
        private THHotel _addHotel;
        private System.Collections.ObjectModel.ObservableCollection<THHotel> _thHotel;
        private RelayCommand _registeredCommand;
        /// <summary>
        /// 构造方法
        /// </summary>
        public RegisteredVm() {
            init();
        }

        /// <summary>
        /// Resets the display strings to the registration-form layout, but with the confirm button
        /// visible and Isenables false. Unlike init's branches, it goes through the setters, so
        /// each display change is notified.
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
        private void init() {
            try{
                // Looks up hotels by the current stock user's HotelCode; only the first result is
                // used below.
                var hotelDatas = ServiceConnect.SysConnect.SearchHHotelList(new THHotel() { HotelCode = StockUsers.GetStockUser().HotelCode });
                HotelList = hotelDatas.ToObservableCollection();
                // With no hotel found, init returns early and every display string, area code and
                // phone stays null.
                if(HotelList.Count==0){
                    return;
                }
                AddHotel =HotelList.FirstOrDefault();
                // versionType keeps the value the service returned, so both checks below test that
                // original value. If both service flags are true, the second assignment wins.
                var versionType = AddHotel.VersionType;
                if (ServiceConnect.SysConnect.IsLinkHotelVesion() && versionType == "客似云直连版") {
                    AddHotel.VersionType = "客似云连锁版";
                }

                if (ServiceConnect.SysConnect.IsOemVesion() && versionType == "客似云直连版") {
                    AddHotel.VersionType = "专业版";
                }
                // Tel is split as area-hyphen-number, so "12-3456" gives "12" and "3456". Extra
                // hyphens leave later parts unused. A value without a hyphen makes str[1] throw,
                // which the catch below reports in an error box.
                var str = AddHotel.Tel.Split('-');
                Areacode = str[0];
                Tellphone = str[1];
              // Both branches write backing fields directly, which raises no PropertyChanged; init
              // runs inside the constructor, before anything can bind to the object. An empty
              // RegCode selects the registration-form layout, and a present one selects the
              // registered-info layout.
              if(string.IsNullOrEmpty(AddHotel.RegCode))
              {
                 _disPlayName = "酒店软件注册";
                 _registeredCode = "Visible";
                 _againRegistered = "Collapsed";
                 _userDate = "Collapsed";
                 _version_info = "Collapsed";
                 _version_type = "Collapsed";
                 Registered = "Visible";
                 Worknum = "Collapsed";
                 _isenable = true;
                 Qdbtn = "Collapsed";
              }
              else {
                  // Worknum is not assigned in this branch, so it stays null after construction.
                  _disPlayName = "酒店注册信息";
                  _registeredCode="Collapsed";
                  _againRegistered="Visible";
                  _userDate = "Visible";
                  _version_info = "Visible";
                  _version_type = "Visible";
                  _isenable=true;
                  Registered="Collapsed";
                  Qdbtn = "Collapsed";
              }
                


            }
            catch (Exception ex){
                NotificationShow.ShowErrorBox(ex.Message);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose() {
            // Delegates to the virtual OnDispose hook, which is empty here, so Dispose releases
            // nothing unless a subclass overrides it.
            OnDispose();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void OnDispose() {

        }

        /// <summary>
        /// The setter raises no change notification, so a bound view does not see later changes to
        /// this value.
        /// </summary>
        public bool Isenables
        {
            get { return _isenable; }
            set { _isenable = value; }
        }
        /// <summary>
        /// 手机区号
        /// </summary>
        public string Areacode
        {
            get { return _areacode; }
            set {
                _areacode = value;
                RaisePropertyChanged("Areacode");
            }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public  string Tellphone
        {
            get { return _tellphone; }
            set {
                _tellphone = value;
                RaisePropertyChanged("Tellphone");
            }
        }

        /// <summary>
        /// 是否按钮隐藏
        /// </summary>
        public  string Qdbtn {
            get { return _qdbtn; }
            set {
                _qdbtn =value;
                RaisePropertyChanged("Qdbtn");
            }
        }
        /// <summary>
        /// 显示标题信息
        /// </summary>
        public string DisPlayName {
            get { return _disPlayName; }
            set {
                _disPlayName = value;
                RaisePropertyChanged("DisPlayName"); }
        }
        /// <summary>
        /// 注册
        /// </summary>
        public  string AgainRegistered {
            get { return _againRegistered; }
            set {
                _againRegistered = value;
                RaisePropertyChanged("AgainRegistered");
            }
        }
        /// <summary>
        /// 注册
        /// </summary>
        public  string Registered
        {
            get { return _registered; }
            set {
                _registered = value;
                RaisePropertyChanged("Registered");
            }
        }
        /// <summary>
        /// 酒店注册码
        /// </summary>
        public  string RegisteredCode
        {
            get { return _registeredCode; }
            set {
                _registeredCode = value;
                RaisePropertyChanged("RegisteredCode");
            }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        public  string Version_type
        {
            get { return _version_type; }
            set {
                _version_type = value;
                RaisePropertyChanged("Version_type");
            }
        }
        /// <summary>
        /// 版本
        /// </summary>
        public  string Version_info
        {
            get { return _version_info; }
            set {
                _version_info = value;
                RaisePropertyChanged("Version_info");
            }
        }
        /// <summary>
        /// 使用时效
        /// </summary>
        public  string UserDate
        {
            get { return _userDate; }
            set {
                _userDate = value;
                RaisePropertyChanged("UserDate");
            }
        }

        /// <summary>
        /// 工位数
        /// </summary>
        public  string Worknum
        {
            get { return _worknum; }
            set {
                _worknum = value;
                RaisePropertyChanged("Worknum");
            }
        }
        
        /// <summary>
        /// 增加酒店信息展示
        /// </summary>
        public THHotel AddHotel
        {
            // The getter creates an empty THHotel on first read or after null was assigned, so the
            // validation can read AddHotel.Name without a null check.
            get { return _addHotel ?? (_addHotel = new THHotel()); }
            set {
                _addHotel = value;
                RaisePropertyChanged("AddHotel");
            }
        }
        /// <summary>
        /// 酒店信息展示
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<THHotel> HotelList
        {
            // If init assigns a null collection, the next read returns a new empty one, so the
            // Count check in init does not throw on null.
            get { return _thHotel ?? (_thHotel = new System.Collections.ObjectModel.ObservableCollection<MELREVIO.Server.Models.Hotel.THHotel>()); }
            set {
                _thHotel = value;
                RaisePropertyChanged("HotelList");
            }
        }

        #region 事件
        public event EventHandler ShowWindowAgain;

        protected virtual void OnShowWindow()
        {
            // Copying the delegate first makes the null check and the invoke use the same
            // subscriber list, even if a handler detaches in between.
            EventHandler handler = ShowWindowAgain;
            if (handler != null) handler(this, EventArgs.Empty);
        }
        #endregion
        /// <summary>
        /// 重新注册
        /// </summary>
        public ICommand RegisteredCommand {
            // Both lambdas ignore the command parameter; can-execute just reads CanRegistered,
            // which is the validation below.
            get {
                return _registeredCommand ?? (_registeredCommand = new RelayCommand((param) => Registereds(),
                                                                (param) => CanRegistered));
            }
        }

        private void Registereds()
        {
            try{
                // Rebuilds Tel in the same form init splits, so " 12 " and "3456 " become
                // "12-3456". Validation has already required all three fields to be non-blank.
                AddHotel.Tel=Areacode.Trim()+"-"+Tellphone.Trim();
                AddHotel.Name = AddHotel.Name.Trim();
                var result=ServiceConnect.SysConnect.HotelRegisterCodes(AddHotel);
                // Any result other than Constants.SUCCESS is shown as-is as a warning. A null
                // result would throw at Equals and reach the catch.
                if (result.Equals(Constants.SUCCESS)) {
                    NotificationShow.ShowSuccessBox("恭喜您注册成功");
                    OnShowWindow();
                }
                else{
                    NotificationShow.ShowWarningBox(result);
                }
                                    
            
                               }
            catch (Exception){
                // Every exception, whatever its cause, produces the same fixed warning text, and
                // the exception detail is dropped.
                NotificationShow.ShowWarningBox("注册码不正确，请重新输入");
            }
        }


        #region 验证

        // Validate all properties that are listed below

        /// <summary>
        /// 是否可以注册
        /// </summary>
        public bool CanRegistered{
            get { return IsValid; }
        }

        /// <summary>
        /// All three names map to ValidateFirstName, which checks name, area code and phone
        /// together, so every name runs the same full check.
        /// </summary>
        private static readonly string[] ValidatedProperties = { "Name", "AreaCode", "TellPhone" };

        public bool IsValid{
            get{
                // Stops at the first name whose check returns a message. For example, Name
                // "Hotel", Areacode "   " and Tellphone "3456" already fail on "Name", because the
                // shared check finds the blank area code.
                foreach (var item in ValidatedProperties){
                    if (GetValidationError(item) != null){
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Reset to null at the start of each GetValidationError call; names not in the switch
        /// leave it null and count as valid.
        /// </summary>
        private string error;

        private string GetValidationError(string propertyName){
            error = null;
            switch (propertyName){
                case "Name": error = ValidateFirstName(); break;
                case "AreaCode": error = ValidateFirstName(); break;
                case "TellPhone": error = ValidateFirstName(); break;

            }
            return error;
        }

        /// <summary>
        /// Returns the message for the first missing field in the order name, area code, phone, or
        /// null when all three have text.
        /// </summary>
        private string ValidateFirstName(){
            if (IsStringMissing(AddHotel.Name)){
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

        /// <summary>
        /// Counts null, empty and whitespace-only text as missing, since trimming an all-whitespace
        /// string yields an empty one.
        /// </summary>
        private static bool IsStringMissing(string value){
            return
                string.IsNullOrEmpty(value) ||
                value.Trim() == string.Empty;
        }

        #endregion
    }
}
