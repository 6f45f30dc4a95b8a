/*
 * View model for the list of the current hotel's SMS templates. It fills filter choices for audit
 * state, first- and second-level service type and SMS function. It then queries the service for a
 * page of templates matching the selected filters. Commands add, edit, reset the audit state of
 * and delete templates. The constructor must call Refush and InitData before SearchData, because
 * SearchData reads the selections those two set. Each dialog-opening command, and each successful
 * audit or delete, reruns SearchData from the default page, and most list and selection getters
 * create a default instead of returning null.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Sms;
using Microsoft.Practices.Prism.Commands;
using SmsManagement.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Utils;
using Model.Common;
namespace SmsManagement.ViewModel
{
    public class TemplateManageVM : BaseViewModel
    {
        //状态
        private ObservableCollection<Model.UserModels.SmsCheckState> _StateList;
        private Model.UserModels.SmsCheckState _SelectedState;
        /// <summary>
        /// Set only in the SelectedState setter: true after a null assignment was refused, false
        /// after a real one. Nothing else in this class reads it.
        /// </summary>
        private bool _flag = false;
        private bool _isShow;
        private string _isremark = "更多>>";
        private string _KeyString;
        //一级服务类型
        private List<LevelInfo> _FirstType;
        private LevelInfo _SelectedFirst;
        //二级服务类型
        private List<LevelInfo> _SecondType;
        private LevelInfo _SelectedSecond;
        //短信功能
        private List<TempletFunInfo> _TempletFunInfo;
        private TempletFunInfo _SelectTempletFun;
        /// <summary>
        /// Holds the last page returned by SearchMyTemplate; SelectTemplateList is taken from its
        /// List.
        /// </summary>
        private SmsManage.DataPage<MyTemplate> _page;
        //本酒店模板列表信息
        private ObservableCollection<MyTemplate> _SelectTemplateList;
        private MyTemplate _SelectTemplate;
        public TemplateManageVM()
        {
            Refush();
            InitData();//初始化查询下拉框数据
            SearchData(Common.Constants.PageIndex,Common.Constants.Pagesize);
        }
        /// <summary>
        /// 初始化查询条件下拉框
        /// </summary>
        private void Refush()
        {
            // Clearing first means calling this again rebuilds the five entries rather than
            // appending duplicates.
            StateList.Clear();
            // This all-states entry sets no Code, so SearchData sends whatever default Code it
            // carries as the audit filter.
            StateList.Add(new Model.UserModels.SmsCheckState() { State = "全部" });
            StateList.Add(new Model.UserModels.SmsCheckState() { State = "待审核", Code = 3 });
            StateList.Add(new Model.UserModels.SmsCheckState() { State = "审核中", Code = 0 });
            StateList.Add(new Model.UserModels.SmsCheckState() { State = "已审核", Code = 1 });
            StateList.Add(new Model.UserModels.SmsCheckState() { State = "审核失败", Code = 2 });
            // First cannot fail here, because the matching entry was added just above.
            SelectedState = StateList.Where(cc => cc.State == "全部").First();
        }
        /// <summary>
        /// 初始化查询下拉框数据
        /// </summary>
        private void InitData()
        {
            //服务类型
            _FirstType = new List<LevelInfo>();
            // The all entry is added before the service results, so it heads the list.
            _FirstType.Add(new LevelInfo() { name = "全部" });
            FirstType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchFirstType(new LevelInfo()));
            SelectedFirst = FirstType.Where(cc => cc.name == "全部").First();

            // No parentCode is set, and at construction the SecondType getter first creates the
            // list holding the all entry. The service results are appended after it, and the next
            // line finds that lazily added entry.
            SecondType.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo()));
            SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();


            //短信功能列表
            _TempletFunInfo = new List<TempletFunInfo>();
            // Same pattern as the service types: the all entry first, then every function from the
            // service, then select all.
            _TempletFunInfo.Add(new TempletFunInfo() { functionDesc = "全部"});
            TempletFunInfo.AddRange(SmsManage.ServiceConnect.SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
            SelectTempletFun = TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();
        }
        /// <summary>
        /// 查询 模板
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">个数</param>
       public void SearchData(int pageIndex, int pageSize)
        {
            // Each filter field comes from the current selection; for the all entries it is
            // whatever those placeholder objects leave unset.
            MyTemplate basicInfo = new MyTemplate();
            // Results are always limited to the logged-in user's hotel.
            basicInfo.hotelCode = User.GetHotel().QlyHotelCode;
            basicInfo.firstType = SelectedFirst.typeCode;
            basicInfo.secondType = SelectedSecond.typeCode;
            basicInfo.content = KeyString;
            basicInfo.auditingStatus = SelectedState.Code;
            basicInfo.functionCode = SelectTempletFun.functionCode;
            // The page index and size are set on a PageUtil built with 1. The returned page
            // replaces Page, and its List replaces the bound list outright rather than being
            // merged.
            Page = SmsManage.ServiceConnect.SmsConnect.SearchMyTemplate(basicInfo, new PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize });
            SelectTemplateList = Page.List;
        }
       public void ExecSelectFirstComm()
       {
           // Second-level types are reloaded as children of the selected first-level type. A fresh
           // all entry goes in at index 0 and is selected, so a second-level choice from another
           // parent never survives the change.
           List<LevelInfo> SecondTypelist = SmsManage.ServiceConnect.SmsConnect.SearchSecondType(new LevelInfo() { parentCode = SelectedFirst.typeCode });
           SecondTypelist.Insert(0, new LevelInfo { name = "全部" });
           SecondType = SecondTypelist;
           SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();
       }
        #region 摆设
        public string IsRemark
        {
            get
            {
                    return _isremark;
               
            }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        /// <summary>
        /// 是否展开查询条件
        /// </summary>
        public bool IsShow
        {
            get { return _isShow; }
            set
            {
                _isShow = value;
                RaisePropertyChanged("IsShow");
            }
        }
        /// <summary>
        /// 状态
        /// </summary>
        public ObservableCollection<Model.UserModels.SmsCheckState> StateList
        {
            // Created empty on first read, so Refush can call Clear on it before anything else has
            // assigned the list.
            get {
                if (_StateList == null)
                    _StateList = new ObservableCollection<Model.UserModels.SmsCheckState>();
                return _StateList; }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }
        /// <summary>
        /// 指定状态
        /// </summary>
        public Model.UserModels.SmsCheckState SelectedState
        {
            get { if (_SelectedState == null) _SelectedState = new Model.UserModels.SmsCheckState(); return _SelectedState; }
            set 
            {
                // A null assignment keeps the previous selection. The change notification still
                // fires, so the binding reads the kept value back.
                if (value == null)
                {
                    _flag = true;
                    value = _SelectedState;
                }
                else {
                    _flag = false;
                }
                _SelectedState = value;
                RaisePropertyChanged("SelectedState");
            }
        }
        /// <summary>
        /// 查询关键字
        /// </summary>
        public string KeyString
        {
            get { return _KeyString; }
            set
            {
                _KeyString = value;
                RaisePropertyChanged("KeyString");
            }
        }


        

        /// <summary>
        /// 一级服务类型
        /// </summary>
        public List<LevelInfo> FirstType
        {
            // Created on first read with only the all entry, so a binding that reads it before
            // InitData gets one placeholder item.
            get {
                if (_FirstType == null)
                {
                    _FirstType = new List<LevelInfo>();
                    _FirstType.Add(new LevelInfo() { name = "全部" });
                } return _FirstType; 
            }
            set
            {
                _FirstType = value;
                RaisePropertyChanged("FirstType");
            }
        }
        /// <summary>
        /// 指定一级服务类型
        /// </summary>
        public LevelInfo SelectedFirst
        {
            // Returns a blank LevelInfo rather than null, so SearchData and ExecSelectFirstComm
            // can read typeCode before anything is selected.
            get { if (_SelectedFirst == null) _SelectedFirst = new LevelInfo(); return _SelectedFirst; }
            set
            {
                _SelectedFirst = value;
                RaisePropertyChanged("SelectedFirst");
            }
        }

        /// <summary>
        /// 二级服务类型
        /// </summary>
        public List<LevelInfo> SecondType
        {
            get 
            {
                // InitData relies on this lazy entry: it appends service results to it and then
                // selects it.
                if (_SecondType == null)
                {
                    _SecondType = new List<LevelInfo>();
                    _SecondType.Add(new LevelInfo() { name = "全部" });
                }
                return _SecondType; 
            }
            set
            {
                _SecondType = value;
                RaisePropertyChanged("SecondType");
            }
        }
        /// <summary>
        /// 指定二级服务类型
        /// </summary>
        public LevelInfo SelectedSecond
        {
            get { if (_SelectedSecond == null) _SelectedSecond = new LevelInfo(); return _SelectedSecond; }
            set
            {
                _SelectedSecond = value;
                RaisePropertyChanged("SelectedSecond");
            }
        }
        /// <summary>
        /// 短信功能
        /// </summary>
        public List<TempletFunInfo> TempletFunInfo
        {
            get {
                if (_TempletFunInfo == null)
                {
                    _TempletFunInfo = new List<TempletFunInfo>();
                    _TempletFunInfo.Add(new TempletFunInfo() { functionDesc = "全部" });
                }
                return _TempletFunInfo; 
            }
            set
            {
                _TempletFunInfo = value;
                RaisePropertyChanged("TempletFunInfo");
            }
        }
        /// <summary>
        /// 短信功能
        /// </summary>  
        public TempletFunInfo SelectTempletFun
        {
            // Never null on read, so SearchData can read functionCode without a null check.
            get { if (_SelectTempletFun == null) _SelectTempletFun = new TempletFunInfo(); return _SelectTempletFun; }
            set
            {
                _SelectTempletFun = value;
                RaisePropertyChanged("SelectTempletFun");
            }
        }
        /// <summary>
        /// 本酒店列表信息
        /// </summary>
        public ObservableCollection<MyTemplate> SelectTemplateList
        {
            get {
                // Created empty on first read; SearchData replaces it with each page's List.
                if (_SelectTemplateList == null) _SelectTemplateList = new ObservableCollection<MyTemplate>();
                return _SelectTemplateList; 
            }
            set
            {
                _SelectTemplateList = value;
                RaisePropertyChanged("SelectTemplateList");
            }
        }
        /// <summary>
        /// 本酒店当前选择模板
        /// </summary>
        public MyTemplate SelectTemplate
        {
            // A blank MyTemplate replaces null on read, so bindings on its fields always have an
            // object.
            get { if (_SelectTemplate == null) _SelectTemplate = new MyTemplate(); return _SelectTemplate; }
            set
            {
                _SelectTemplate = value;

                RaisePropertyChanged("SelectTemplate");
            }
        }
        public SmsManage.DataPage<MyTemplate> Page
        {
            get
            {
                // Before the first search this returns an empty page object.
                if(_page==null)
                    _page = new SmsManage.DataPage<MyTemplate>();
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion
        #region 添加酒店短信模板
        /// <summary>
        /// 添加短信模板
        /// </summary>
        public DelegateCommand AddFromTempletdDB
        {
            // A new command object is built on each read of the property, and its can-execute
            // check always returns true.
            get { return new DelegateCommand(ExecAddToComm, CanExecAddToFirst); }
        }
        private void ExecAddToComm()
        {
            SelectComTemplateToHotel selectComTemplateToHotel = new SelectComTemplateToHotel();
            selectComTemplateToHotel.Owner = (ContentControl)(Application.Current.MainWindow);
            // ShowDialog blocks until the window closes, so the refresh below runs afterwards
            // whether or not anything was added.
            selectComTemplateToHotel.ShowDialog();
            SearchData(Constants.PageIndex, Constants.Pagesize);
        }
        private bool CanExecAddToFirst()
        {
            return true;
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand<object> SearchSmsTemplet
        {
            // Searching always restarts from the default page index and size rather than the
            // current page.
            get { return new DelegateCommand<object>(ExecSelectComm, CanExecSelect); }
        }
        private void ExecSelectComm(object o)
        {
            SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        private bool CanExecSelect(object o)
        {
            return true;
        }
        #endregion
        #region 增加
        /// <summary>
        /// 短信模板添加页面
        /// </summary>
        public DelegateCommand AddTemplet
        {
            get { return new DelegateCommand(ExecAddComm, CanExecAdd); }
        }
        private void ExecAddComm()
        {
            // The parameterless constructor opens the dialog for a new template.
            AddOrEditSmsTempalte addOrEditSmsTempalte = new AddOrEditSmsTempalte();
            addOrEditSmsTempalte.Owner = (ContentControl)(Application.Current.MainWindow);
            addOrEditSmsTempalte.ShowDialog();
            SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        private bool CanExecAdd()
        {
            return true;

        }
        #endregion
        #region 审核
        /// <summary>
        /// 短信模板审核页面
        /// </summary>
        public DelegateCommand<object> CheckTemplate
        {
            get { return new DelegateCommand<object>(ExecCheckComm, CanExecCheck); }
        }
        private void ExecCheckComm(object o)
        {
            // The command parameter must be a boxed int, because a cast from any other type throws
            // InvalidCastException.
            int id = (int)o;
            MyTemplate myTemplate=  SmsManage.ServiceConnect.SmsConnect.GetMyTemplateById((id).ToString());
            // Code 0 is the value Refush labels 审核中, so the template is fetched, set to that state
            // and written back in full.
            myTemplate.auditingStatus=0;
            string str = SmsManage.ServiceConnect.SmsConnect.EditMyTemplate(myTemplate);
            // Only the exact reply "Success" counts. Any other reply shows the error message and
            // skips the refresh, so the list keeps its old state.
            if (str.Equals("Success"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                this.SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);

            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
        }
        private bool CanExecCheck(object o)
        {
            return true;
        }
        #endregion
        #region 编辑
        /// <summary>
        /// 编辑短信模板页面
        /// </summary>
        public DelegateCommand<object> EditTemplate
        {
            get { return new DelegateCommand<object>(ExecEditComm, CanExecEdit); }
        }
        private void ExecEditComm(object o)
        {
            int id = (int)o;
            MyTemplate myTemplate = SmsManage.ServiceConnect.SmsConnect.GetMyTemplateById((id).ToString());
            // The fetched template is passed with isEdit set to true, which is the only difference
            // from the add path.
            AddOrEditSmsTempalte addOrEditSmsTempalte = new AddOrEditSmsTempalte(myTemplate, true);
            addOrEditSmsTempalte.Owner = (ContentControl)(Application.Current.MainWindow);
            addOrEditSmsTempalte.ShowDialog();
            // Runs after the dialog closes, whether or not the edit was saved.
            SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }
        private bool CanExecEdit(object o)
        {
            return true;
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除短信模板
        /// </summary>
        public DelegateCommand<object> DeleteTemplate
        {
            get { return new DelegateCommand<object>(ExecDeleteComm, CanExecDelete); }
        }
        private void ExecDeleteComm(object o)
        {
            int id = (int)o;
            // The id is sent as a string, and as with auditing, only a "Success" reply refreshes
            // the list.
            string str = SmsManage.ServiceConnect.SmsConnect.DeleteMyTemplate((id).ToString());
            if (str.Equals("Success"))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                this.SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });
            }
        }
        private bool CanExecDelete(object o)
        {
            return true;
        }
        #endregion
    }
}
