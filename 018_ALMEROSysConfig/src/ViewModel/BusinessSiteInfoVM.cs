/*
 * View model behind the dialog that adds or edits one business site. The constructor calls Init,
 * which preselects the first order type, and then Refresh. In edit mode Refresh reloads the site
 * from the service, splits BusinessTime into BeginTime and EndTime, decodes the logo and photo
 * bytes, and selects the order type that matches the site. SaveCommand runs _SaveCom. It checks
 * the inputs, writes the time range, hotel code, trimmed name and order type back into AddSite,
 * and sends AddSite to RecordBusinessSite. On success it messages BusinessSiteInfoView to close.
 */
using ALMERO.SysConfig.View;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.ShowImage;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MELREVIO.Controls.ValidationRules;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 营业点信息添加修改绑定实体
    /// </summary>
    public class BusinessSiteInfoVM : BaseViewModel,IValidationExceptionHandler
    {
        #region 变量
        /// <summary>
        /// 编辑或添加
        /// </summary>
        private bool _isEdit;

        /// <summary>
        /// Created on first read of SaveCommand and reused after that.
        /// </summary>
        private RelayCommand _SaveCommand;

        /// <summary>
        /// BeginTime and EndTime hold the two halves of BusinessTime, which is stored as
        /// "begin-end".
        /// </summary>
        private string _beginTime;
        private string _endTime;

        private BusinessSiteInfoModel _addSite;

        private System.Windows.Media.ImageSource _logoSource;

        private System.Windows.Media.ImageSource _photoSource;

        private ObservableCollection<WxOrderTypeModel> _wxOrderTypeInfoList;

        private WxOrderTypeModel _selectWxOrderTypeSiteInfo;

        /// <summary>
        /// Starts true, so saving is allowed until something sets IsValid to false.
        /// </summary>
        private bool _isValid = true;
        #endregion

        #region 构造函数
        public BusinessSiteInfoVM(BusinessSiteInfoModel businessSite, bool isEdit)
        {
            _isEdit = isEdit;
            // Init runs before Refresh, so add mode gets a default order type; in edit mode
            // Refresh replaces it with the site's own.
            Init();
            Refresh(businessSite, isEdit);
        }
        #endregion



        #region 方法
        /// <summary>
        /// 初始化方法
        /// </summary>
        private void Init()
        {
            SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.First();
      
             
        }


        /// <summary>
        /// 刷新页面数据
        /// </summary>
        private void Refresh(BusinessSiteInfoModel businessSite, bool isEdit)
        {
            try
            {
                if (isEdit)
                {
                    // The edited site is looked up again among this hotel's non-deleted sites with
                    // the same State as the passed site, so the site is found whatever its State.
                    ObservableCollection<BusinessSiteInfoModel> builList = ServiceConnect.SysConnect.SearchBusinessSite(new BusinessSiteInfoModel
                    {
                        IsDelete = 0,
                        HotelCode = ALMERO.Common.User.GetUser().HotelCode,
                        State = businessSite.State
                    });
                    // When nothing is found, AddSite stays the lazily created empty model and both
                    // times stay null.
                    if (builList.Count == 0)
                    {
                        return;
                    }
                   
     
                   // Picks the fresh row whose SiteCode equals the passed site's code, so the
                   // dialog edits current server data rather than the passed copy.
                   AddSite =builList.Where(x => x.SiteCode == businessSite.SiteCode).FirstOrDefault();

                    if (!string.IsNullOrWhiteSpace(AddSite.SiteCode))
                    {
                        // Split cuts on every '-' and only the first two parts are used, e.g.
                        // "08:00-22:00" gives BeginTime "08:00" and EndTime "22:00".
                        string[] temp = AddSite.BusinessTime.Split('-');
                        BeginTime = temp[0];
                        EndTime = temp[1];
                    }

                    if (AddSite.LogByte!=null)
                    {
                        this.LogoSource = ImageCommon.ShowImg(AddSite.LogByte);
                        // ImageName is the text after the last '/', e.g. "img/site/logo.png" gives
                        // "logo.png". With no '/', index is -1 and the whole of Log is kept.
                        int index = this.AddSite.Log.LastIndexOf("/");
                        this.AddSite.ImageName = this.AddSite.Log.Substring(index + 1, this.AddSite.Log.Length-index- 1);

                    }

                    if (AddSite.PhotoByte!=null)
                    {
                        this.PhotoSource = ImageCommon.ShowImg(AddSite.PhotoByte);
                    }

                    // Matches the passed site's WxOrderType against the list values 1, 2 and 3.
                    SelectWxOrderTypeSiteInfo = WxOrderTypeInfoList.Where(x => x.Value == businessSite.WxOrderType).First();

                }

            }
            catch (Exception)
            {
                // Rethrows unchanged, so any failure reaches the constructor's caller.
                throw;
            }

        }

        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveCommand {
            get
            {
                // The command parameter is ignored.
                return
             this._SaveCommand ?? (this._SaveCommand = new RelayCommand((param) => this._SaveCom()));
            }
        
        }

        public void _SaveCom()
        {
            try
            {
                // When IsValid is false the method does nothing and shows no message.
                if (IsValid)
                {
                    // Convert.ToDateTime parses both strings, and an end equal to or before the
                    // begin is refused. For example, 22:00 to 08:00 is rejected, so a range cannot
                    // cross midnight. A null string converts to DateTime.MinValue, so two empty
                    // times also count as equal and are refused.
                    if (DateTime.Compare(Convert.ToDateTime(BeginTime), Convert.ToDateTime(EndTime))>= 0)
                    {
                        NotificationShow.ShowWarningBox("营业时间的结束时间必须大于开始时间！");
                        return;
                    }

                    // The checks run in order (time, prefix, name), and only the first failure is
                    // shown.
                    if (string.IsNullOrWhiteSpace(this.AddSite.IsPrefix))
                    {
                        NotificationShow.ShowWarningBox("点菜宝菜品前缀不能为空！");
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(this.AddSite.SiteName))
                    {
                        NotificationShow.ShowWarningBox("营业点名称不能为空！");
                        return;
                    }


                    // Rebuilds "begin-end" in the same form that Refresh splits.
                    string time = BeginTime + "-" + EndTime;
                    string userid = ALMERO.Common.User.GetUser().UserId;
                    AddSite.BusinessTime = time;
                    AddSite.HotelCode = ALMERO.Common.User.GetUser().HotelCode;

                    // SiteName was checked above, so Trim is safe.
                    this.AddSite.SiteName = this.AddSite.SiteName.Trim();
                    this.AddSite.WxOrderType = SelectWxOrderTypeSiteInfo.Value;



                    // The returned string picks the box style: the success constant shows a
                    // success box, the failure constant an error box, and any other text is shown
                    // as a warning.
                    string result = ServiceConnect.SysConnect.RecordBusinessSite(AddSite, userid);
                    if (result.Equals(ALMERO.Common.Constants.SUCCESS))
                    {
                        NotificationShow.ShowSuccessBox(result);
                        // Send with BusinessSiteInfoView as the target type delivers "Close" only
                        // to recipients of that type that registered for string messages.
                        Messenger.Default.Send<string, BusinessSiteInfoView>("Close");
                    }
                    else if (result.Equals(ALMERO.Common.Constants.Failure))
                    {
                        NotificationShow.ShowErrorBox(result);
                    }
                    else
                    {
                        NotificationShow.ShowWarningBox(result);
                    }


                }

            }
            catch (Exception)
            {

                throw;
            }
        }


        #endregion

        #region 属性
        public string BeginTime
        {
            get { return _beginTime; }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public string EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public BusinessSiteInfoModel AddSite
        {
            // Never returns null; a blank model is created on first read so bindings always have
            // an object.
            get { return _addSite??(_addSite=new BusinessSiteInfoModel()); }
            set
            {
                _addSite = value;
                RaisePropertyChanged("AddSite");
            }

        }

        public System.Windows.Media.ImageSource LogoSource
        {
            get { return _logoSource; }
            set {
                _logoSource = value;
                RaisePropertyChanged("LogoSource");
            }
        }

        public System.Windows.Media.ImageSource PhotoSource
        {
            get { return _photoSource; }
            set
            {
                _photoSource = value;
                RaisePropertyChanged("PhotoSource");
            }
        }

        /// <summary>
        /// 表示控件输入可用
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // An unchanged value raises no notification.
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        public ObservableCollection<WxOrderTypeModel> WxOrderTypeInfoList
        {
            get {
                // Built once with three choices: Value 1, 2 and 3.
                if (_wxOrderTypeInfoList == null)
                    _wxOrderTypeInfoList = new ObservableCollection<WxOrderTypeModel>
                    {
                        new WxOrderTypeModel{Value=1, Name = "堂食" },
                       new WxOrderTypeModel{Value=2, Name = "外卖" },
                       new WxOrderTypeModel{Value=3, Name = "堂食+外卖" }
                    };
                return _wxOrderTypeInfoList;
            }
            set {
              
                _wxOrderTypeInfoList = value;
                RaisePropertyChanged("WxOrderTypeInfoList");

            }
        }

        public WxOrderTypeModel SelectWxOrderTypeSiteInfo
        {
            get {
                 // Returns a blank model instead of null when nothing is selected.
                 return _selectWxOrderTypeSiteInfo ?? (_selectWxOrderTypeSiteInfo = new WxOrderTypeModel());
            }
            set {
                _selectWxOrderTypeSiteInfo = value;
                RaisePropertyChanged("SelectWxOrderTypeSiteInfo");
            }
        }


        /// <summary>
        /// Value is a nullable short so it can be compared directly with the site's WxOrderType.
        /// </summary>
        public class WxOrderTypeModel
        {
            public short? Value { get; set; }

            public string Name { get; set; }


        }

        #endregion





    }


}
