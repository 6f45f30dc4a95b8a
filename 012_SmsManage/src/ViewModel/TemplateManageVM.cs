/*
 * Backs a template-management screen. It holds the filter choices (audit state, first- and
 * second-level type, function, keyword) and loads the choice lists and a page of templates from
 * SmsConnect. It also exposes commands that open add/edit dialogs or send audit and delete
 * requests. The constructor fills the state list, then the type and function lists, and only then
 * searches, because SearchData reads the selections those steps set. Each choice list starts with
 * a "全部" entry that carries no code, so picking it leaves that query field at its default. Each
 * command that changes data through SmsConnect reloads on success, and the dialog commands reload
 * after the dialog closes.
 */
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.Model;
using SmsManage.ServiceConnect;
using SmsManage.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SmsManage.ViewModel
{
    /// <summary>
    /// 模板管理
    /// </summary>
    public class TemplateManageVM : BaseViewModel
    {
        #region 变量
        /// <summary>
        /// Set when SelectedState last received null, and cleared on any non-null assignment.
        /// </summary>
        private bool _flag;
        private bool _isShow;
        private ObservableCollection<SmsCheckState> _StateList;
        private SmsCheckState _SelectedState;
        private string _KeyString;
        private List<LevelInfo> _FirstType;
        private LevelInfo _SelectedFirst;
        private List<LevelInfo> _SecondType;
        private LevelInfo _SelectedSecond;
        private List<TempletFunInfo> _TempletFunInfo;
        private TempletFunInfo _SelectTempletFun;
        private ObservableCollection<MyTemplate> _SelectTemplateList;
        private MyTemplate _SelectTemplate;
        private DataPage<MyTemplate> _page;
        /// <summary>
        /// Initial text for IsRemark.
        /// </summary>
        private string _isremark = "更多>>";
        #endregion
        #region 构造
        public TemplateManageVM()
        {
            // Order matters: SearchData dereferences SelectedState, SelectedFirst, SelectedSecond
            // and SelectTempletFun, which the two earlier calls set.
            Refush();
            InitData();
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }
        private void Refush()
        {
            // Clearing first keeps repeated calls from duplicating entries. The "全部" entry leaves
            // Code unset, so a search with it sends Code's default value; the other labels map to
            // audit codes 3, 0, 1 and 2.
            StateList.Clear();
            StateList.Add(new SmsCheckState { State = "全部" });
            StateList.Add(new SmsCheckState { State = "待审核", Code = 3 });
            StateList.Add(new SmsCheckState { State = "审核中", Code = 0 });
            StateList.Add(new SmsCheckState { State = "已审核", Code = 1 });
            StateList.Add(new SmsCheckState { State = "审核失败", Code = 2 });
            // First() cannot fail here because the "全部" entry was added just above.
            SelectedState = StateList.Where(cc => cc.State == "全部").First();
        }

        private void InitData()
        {
            try
            {
                // The field is rebuilt instead of using the lazy getter, so the list starts from
                // only the "全部" entry before server rows are appended.
                _FirstType = new List<LevelInfo>();
                _FirstType.Add(new LevelInfo { name = "全部" });
                FirstType.AddRange(SmsConnect.SearchFirstType(new LevelInfo()));
                SelectedFirst = FirstType.Where(cc => cc.name == "全部").First();
                // SecondType is not reset, so its lazy "全部" entry is reused. The query passes an
                // empty LevelInfo with no parentCode, so the list is not narrowed by the
                // first-level choice.
                SecondType.AddRange(SmsConnect.SearchSecondType(new LevelInfo()));
                SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();
                _TempletFunInfo = new List<TempletFunInfo>();
                _TempletFunInfo.Add(new TempletFunInfo { functionDesc = "全部" });
                TempletFunInfo.AddRange(SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
                SelectTempletFun = TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();
            }
            catch (Exception)
            {
                // Any failure from the three server calls lands here. Steps after the failing call
                // are skipped, so later lists keep only their lazy defaults and their selections
                // stay empty objects.
                NotificationShow.ShowWarningBox("云端网络不通！");
            }
        }

        public void SearchData(int pageIndex, int pageSize)
        {
            try
            {
                // The query is built fresh from the current selections; "全部" entries and empty
                // defaults contribute their unset codes.
                MyTemplate SearchTemplate = new MyTemplate();
                // Every search is tagged with the hotel code of the user StockUsers.GetStockUser
                // returns.
                SearchTemplate.hotelCode = StockUsers.GetStockUser().QlyHotelCode;
                SearchTemplate.firstType = SelectedFirst.typeCode;
                SearchTemplate.secondType = SelectedSecond.typeCode;
                SearchTemplate.content = KeyString;
                SearchTemplate.auditingStatus = SelectedState.Code;
                SearchTemplate.functionCode = SelectTempletFun.functionCode;
                // Example: SearchData(2, 20) asks for page 2 with 20 rows; the result replaces
                // Page, and its List becomes the bound row collection.
                Page = SmsConnect.SearchMyTemplate(SearchTemplate, new PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize });
                SelectTemplateList = Page.List;
            }
            catch (Exception)
            {
                // On failure, Page and SelectTemplateList keep their previous contents.
                NotificationShow.ShowWarningBox("云端网络不通！");
            }
        }
        /// <summary>
        /// Reloads the second-level list for the current first-level choice, puts "全部" at index 0
        /// and selects it, so an old second-level choice never survives a first-level change. There
        /// is no try/catch here, so a server error goes to the caller.
        /// </summary>
        public void ExecSelectFirstComm()
        {
            List<LevelInfo> SecondTypeTemp = SmsConnect.SearchSecondType(new LevelInfo { parentCode = SelectedFirst.typeCode });
            SecondTypeTemp.Insert(0, new LevelInfo { name = "全部" });
            // Assigning the property, rather than changing the list in place, raises the
            // SecondType change so bound controls refresh.
            SecondType = SecondTypeTemp;
            SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();
        }

        #endregion


        #region 属性
        /// <summary>
        /// Bindable text for the view, starting as "更多&gt;&gt;".
        /// </summary>
        public string IsRemark
        {
            set
            {
                _isremark = value;
                this.RaisePropertyChanged("IsRemark");
            }
            get { return _isremark; }
        }


        public Boolean IsShow
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
                this.RaisePropertyChanged("IsShow");
            }
        }

        /// <summary>
        /// Collection and selection getters create an instance on first read, so bindings and
        /// SearchData never see null.
        /// </summary>
        public ObservableCollection<SmsCheckState> StateList
        {
            get { return _StateList ?? (_StateList = new ObservableCollection<SmsCheckState>()); }
            set
            {
                _StateList = value;
                this.RaisePropertyChanged("StateList");
            }
        }

        public SmsCheckState SelectedState
        {
            get { return _SelectedState ?? (_SelectedState = new SmsCheckState()); }
            set
            {
                // A null assignment, such as a bound selector can push when its items change, is
                // turned back into the current selection so the filter is kept. PropertyChanged is
                // still raised so the view re-selects it.
                if (ReferenceEquals(value, null))
                {
                    _flag = true;
                    value = _SelectedState;
                }
                else
                    _flag = false;
                _SelectedState = value;
                this.RaisePropertyChanged("SelectedState");
            }
        }

        public string KeyString
        {
            get { return _KeyString; }
            set
            {
                _KeyString = value;
                this.RaisePropertyChanged("KeyString");
            }
        }


        /// <summary>
        /// The lazy default holds only the "全部" entry, so the filter has a choice before data
        /// loads.
        /// </summary>
        public List<LevelInfo> FirstType
        {
            get {
                if (_FirstType == null)
                {
                    _FirstType = new List<LevelInfo>();
                    _FirstType.Add(new LevelInfo { name = "全部" });
                }
                return _FirstType; }
            set
            {
                _FirstType = value;
                this.RaisePropertyChanged("FirstType");
            }
        }

        /// <summary>
        /// The default is an empty LevelInfo, so SearchData reads its unset typeCode instead of
        /// throwing.
        /// </summary>
        public LevelInfo SelectedFirst
        {
            get {
                if (_SelectedFirst == null)
                {
                    _SelectedFirst = new LevelInfo();
                }
                return _SelectedFirst; }
            set
            {
                _SelectedFirst = value;
                this.RaisePropertyChanged("SelectedFirst");
            }
        }

        /// <summary>
        /// InitData appends to this list; ExecSelectFirstComm replaces it.
        /// </summary>
        public List<LevelInfo> SecondType
        {
            get {
                if (_SecondType ==null)
                {
                    _SecondType = new List<LevelInfo>();
                    _SecondType.Add(new LevelInfo { name = "全部" });                
                }   
                return _SecondType; }
            set
            {
                _SecondType = value;
                this.RaisePropertyChanged("SecondType");
            }
        }

        public LevelInfo SelectedSecond
        {
            get {
                if (_SelectedSecond == null)
                {
                    _SelectedSecond = new LevelInfo();
                }
                return _SelectedSecond; }
            set
            {
                _SelectedSecond = value;
                this.RaisePropertyChanged("SelectedSecond");
            }
        }

        /// <summary>
        /// Lazily seeded with "全部"; InitData rebuilds and fills it.
        /// </summary>
        public List<TempletFunInfo> TempletFunInfo
        {
            get {
                if (_TempletFunInfo == null)
                {
                    _TempletFunInfo = new List<TempletFunInfo>();
                    _TempletFunInfo.Add(new TempletFunInfo { functionDesc = "全部" });
                }
                
                return _TempletFunInfo; }
            set
            {
                _TempletFunInfo = value;
                this.RaisePropertyChanged("TempletFunInfo");
            }
        }

        public TempletFunInfo SelectTempletFun
        {
            get
            {
                if (_SelectTempletFun == null)
                {
                    _SelectTempletFun = new TempletFunInfo();
                }
                return _SelectTempletFun;
            }
            set
            {
                _SelectTempletFun = value;
                this.RaisePropertyChanged("SelectTempletFun");
            }
        }

        /// <summary>
        /// Rows shown to the user; SearchData replaces this with Page.List.
        /// </summary>
        public ObservableCollection<MyTemplate> SelectTemplateList
        {
            get { return _SelectTemplateList ?? (_SelectTemplateList = new ObservableCollection<MyTemplate>()); }
            set
            {
                _SelectTemplateList = value;
                this.RaisePropertyChanged("SelectTemplateList");
            }
        }




        /// <summary>
        /// The commands below do not read this; they take the template id as their parameter.
        /// </summary>
        public MyTemplate SelectTemplate
        {
            get { return _SelectTemplate ?? (_SelectTemplate = new MyTemplate()); }
            set
            {
                _SelectTemplate = value;
                this.RaisePropertyChanged("SelectTemplate");
            }
        }


        /// <summary>
        /// Last page returned by SmsConnect.SearchMyTemplate.
        /// </summary>
        public DataPage<MyTemplate> Page
        {
            get { return _page ?? (_page = new DataPage<MyTemplate>()); }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        #endregion

 
        #region 从库中添加模板
        /// <summary>
        /// Cached, so the same command instance is returned on each read.
        /// </summary>
        private MELREVIO.Shared.BaseModel.RelayCommand _AddFromTempletdDB;
        public ICommand AddFromTempletdDB
        {
            get { return _AddFromTempletdDB ?? (_AddFromTempletdDB = new MELREVIO.Shared.BaseModel.RelayCommand(param => this.ExecAddToComm())); }
        }
        private void ExecAddToComm()
        {
            // ShowDialog blocks, so the reload below runs only after the dialog closes.
            Window Window = new SelectComTemplateToHotel();
            Window.Owner = Application.Current.MainWindow;
            Window.ShowDialog();
            // Reloads with SmsConstants' page index and size, so the list returns to that page
            // under the current filters.
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }
        #endregion

        #region 查询模板
        public RelayCommand<object> SearchSmsTemplet
        {
            // A new command object is created on every read.
            get { return new RelayCommand<object>(ExecSelectComm); }
        }
        private void ExecSelectComm(object o)
        {
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }
        #endregion

        #region 添加模板
        private MELREVIO.Shared.BaseModel.RelayCommand _AddTemplet;
        public ICommand AddTemplet
        {
            get { return _AddTemplet ?? (_AddTemplet = new MELREVIO.Shared.BaseModel.RelayCommand(param => this.ExecAddComm())); }
        }
        private void ExecAddComm()
        {
            Window Window = new AddOrEditSmsTempalte();
            Window.Owner = Application.Current.MainWindow;
            Window.ShowDialog();
            // Same reload as above; the dialog is opened without a template, unlike the edit path.
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }
        #endregion

        #region 审核
        public RelayCommand<object> CheckTemplate
        {
            get { return new RelayCommand<object>(ExecCheckComm); }
        }
        private void ExecCheckComm(object o)
        {
            // The parameter must be a boxed int id, or the cast throws. The template is refetched,
            // its auditingStatus set to 0 (listed as "审核中" in StateList), and the whole object
            // sent back.
            MyTemplate myTemplate = SmsConnect.GetMyTemplateById(((int)o).ToString());
            myTemplate.auditingStatus = 0;
            string Result = SmsConnect.EditMyTemplate(myTemplate);
            // Only the exact string "Success" counts as success; anything else shows the failure
            // box and skips the reload.
            if (Result.Equals("Success") == true)
            {
                NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
            }
            else
            {
                NotificationShow.ShowErrorBox(SmsConstants.Failure);
            }
        }
        #endregion

        #region 编辑模板
        public RelayCommand<object> EditTemplate
        {
            get { return new RelayCommand<object>(ExecEditComm); }
        }
        private void ExecEditComm(object o)
        {
            // The fetched template and true are passed to the dialog, unlike the parameterless
            // constructor used for adding.
            MyTemplate SearchTemplate = SmsConnect.GetMyTemplateById(((int)o).ToString());
            Window Window = new AddOrEditSmsTempalte(SearchTemplate, true);
            Window.Owner = Application.Current.MainWindow;
            Window.ShowDialog();
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }
        #endregion

        #region 删除模板
        public RelayCommand<object> DeleteTemplate
        {
            get { return new RelayCommand<object>(ExecDeleteComm); }
        }
        private void ExecDeleteComm(object o)
        {
            // Deletes by id with no confirmation step in this method; the result is handled the
            // same way as in ExecCheckComm.
            string Result = SmsConnect.DeleteMyTemplate(((int)o).ToString());
            if (Result.Equals("Success") == true)
            {
                NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
            }
            else
            {
                NotificationShow.ShowErrorBox(SmsConstants.Failure);
            }
        }
        #endregion
    }
}
