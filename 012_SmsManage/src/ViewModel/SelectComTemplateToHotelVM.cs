/*
 * Lets the user browse common SMS templates, narrowed by first-level type, second-level type,
 * function and keyword, and copy the chosen one into the current hotel's own templates. The
 * constructor fills the three filter lists, each headed by a "全部" placeholder, selects those
 * placeholders and runs a first search. SearchData reads the Selected* properties and KeyString
 * each time it runs, so the filters must be set before a search. Changing the first-level type
 * only narrows the second-level list once ExecSelectFirstComm is called. The add command sends a
 * close message only when the server answers "Success".
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace SmsManage.ViewModel
{
    public class SelectComTemplateToHotelVM : BaseViewModel
    {
         /// <summary>
        /// 确认
        /// </summary>
        private RelayCommand _ConfirmCommand;
        /// <summary>
        /// 添加到酒店
        /// </summary>
        private RelayCommand _AddToHoelComm;



        /// <summary>
        /// Passed to the search as the content filter, and used nowhere else in this class.
        /// </summary>
        private string _KeyString;
        /// <summary>
        /// 模板内容
        /// </summary>
        public string KeyString { get { return _KeyString; } set { _KeyString = value; RaisePropertyChanged("KeyString"); } }

        private List<LevelInfo> _FirstType;
        /// <summary>
        /// 一级类型
        /// </summary>
        public List<LevelInfo> FirstType
        {
            get
            {
                // The getter creates the list lazily with the placeholder as its only item, so
                // bound lists are never null and always offer the unfiltered choice.
                if (_FirstType == null)
                {
                    _FirstType = new List<LevelInfo>();
                    _FirstType.Add(new LevelInfo { name = "全部" });
                }
                return _FirstType;
            }
            set
            {
                _FirstType = value;
                RaisePropertyChanged("FirstType");
            }
        }

        /// <summary>
        /// The getter supplies an empty LevelInfo when nothing is selected, so SearchData can read
        /// typeCode without a null check.
        /// </summary>
        private LevelInfo _SelectedFirst;
        /// <summary>
        /// 选中的一级类型
        /// </summary>
        public LevelInfo SelectedFirst { get { if (_SelectedFirst == null) { _SelectedFirst = new LevelInfo(); } return _SelectedFirst; } set { _SelectedFirst = value; RaisePropertyChanged("SelectedFirst"); } }




        private List<LevelInfo> _SecondType;
        /// <summary>
        /// 二级类型
        /// </summary>
        public List<LevelInfo> SecondType
        {
            get
            {
                if (_SecondType == null)
                {
                    _SecondType = new List<LevelInfo>();
                    _SecondType.Add(new LevelInfo { name = "全部" });
                }
                return _SecondType;
            }
            set
            {
                _SecondType = value;
                RaisePropertyChanged("SecondType");
            }
        }
        private LevelInfo _SelectedSecond;
        /// <summary>
        /// 选中的二级类型
        /// </summary>
        public LevelInfo SelectedSecond { get { if (_SelectedSecond == null) { _SelectedSecond = new LevelInfo(); } return _SelectedSecond; } set { _SelectedSecond = value; RaisePropertyChanged("SelectedSecond"); } }

        private List<TempletFunInfo> _TempletFunInfo;
        /// <summary>
        /// 功能
        /// </summary>
        public List<TempletFunInfo> TempletFunInfo
        {
            get
            {
                if (_TempletFunInfo == null)
                {
                    _TempletFunInfo = new List<TempletFunInfo>();
                    _TempletFunInfo.Add(new TempletFunInfo { functionDesc = "全部" });
                }
                return _TempletFunInfo;
            }
            set
            {
                _TempletFunInfo = value;
                RaisePropertyChanged("TempletFunInfo");
            }
        }
        private TempletFunInfo _SelectTempletFun;
        /// <summary>
        /// 选择的功能
        /// </summary>
        public TempletFunInfo SelectTempletFun { get { if (_SelectTempletFun == null) { _SelectTempletFun = new TempletFunInfo(); } return _SelectTempletFun; } set { _SelectTempletFun = value; RaisePropertyChanged("SelectTempletFun"); } }


        /// <summary>
        /// 模板
        /// </summary>
        private ObservableCollection<ComTemplate> _SelectTemplateList;
        /// <summary>
        /// 选择的模板
        /// </summary>
        public ObservableCollection<ComTemplate> SelectTemplateList { get { return _SelectTemplateList ?? (_SelectTemplateList = new ObservableCollection<ComTemplate>()); } set { _SelectTemplateList = value; RaisePropertyChanged("SelectTemplateList"); } }


        public SelectComTemplateToHotelVM()
        {
            InitData();
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }


        /// <summary>
        /// Each list is rebuilt through its backing field so the placeholder sits at index 0, and
        /// the server results are appended after it. No change notice is raised for the list
        /// properties here, only for the Selected* setters. First() finds the placeholder because
        /// it is always present and comes before any server item with the same name.
        /// </summary>
        private void InitData()
        {
            _FirstType = new List<LevelInfo>();
            _FirstType.Add(new LevelInfo { name = "全部" });
            FirstType.AddRange(SmsConnect.SearchFirstType(new LevelInfo()));
            SelectedFirst = FirstType.Where(cc => cc.name == "全部").First();

            _SecondType = new List<LevelInfo>();
            _SecondType.Add(new LevelInfo { name = "全部" });
            SecondType.AddRange(SmsConnect.SearchSecondType(new LevelInfo()));
            SelectedSecond = SecondType.Where(cc => cc.name == "全部").First();

            _TempletFunInfo = new List<TempletFunInfo>();
            _TempletFunInfo.Add(new TempletFunInfo { functionDesc = "全部" });
            TempletFunInfo.AddRange(SmsConnect.SearchTempletFunInfo(new TempletFunInfo()));
            SelectTempletFun = TempletFunInfo.Where(cc => cc.functionDesc == "全部").First();

        }


        /// <summary>
        /// Builds a query from the current selections with status fixed at 1 and always uses
        /// PageUtil(1). It replaces both Page and SelectTemplateList, so the grid shows only the
        /// latest page. A selected placeholder sets no code, so it passes the type's default code
        /// for that filter.
        /// </summary>
        public void SearchData(int pageIndex, int pageSize)
        {
            ComTemplate t = new ComTemplate()
            {
                firstType = SelectedFirst.typeCode,
                secondType = SelectedSecond.typeCode,
                content = this.KeyString,
                status = 1,
                functionCode = SelectTempletFun.functionCode,
            };
            Page = SmsConnect.SearchComTemplate(t, new PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize });
            SelectTemplateList = Page.List;
        }

        /// <summary>
        /// A new command object is built on every get. It ignores its parameter and searches with
        /// the SmsConstants default paging, not the page currently shown.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> SearchSmsTemplet
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExecSelectComm); }
        }


        private void ExecSelectComm(object o)
        {

            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }


        private bool CanExecSelect(object o)
        {
            return true;
        }

        /// <summary>
        /// Only sends the "CloseSelectTemplate" message and carries no selection; adding a template
        /// goes through AddToHoelComm.
        /// </summary>
        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => { ConfirmCom(); })); }
        }

        private void ConfirmCom()
        {
            Messenger.Default.Send<string>("CloseSelectTemplate");
        }





        /// <summary>
        /// Reloads the second-level types whose parentCode matches the selected first-level code,
        /// puts the placeholder back at index 0 and resets the selection to it. The SelectedFirst
        /// setter does not call this, so the view must call it after the first-level choice
        /// changes.
        /// </summary>
        public void ExecSelectFirstComm()
        {
            var r = SmsConnect.SearchSecondType(new LevelInfo { parentCode = this.SelectedFirst.typeCode });
            r.Insert(0, new LevelInfo { name = "全部" });
            SecondType = r;
            this.SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
        }





        /// <summary>
        /// 选择的模板
        /// </summary>
        private ComTemplate _SelectTemplate;
        /// <summary>
        /// 选择的模板
        /// </summary>
        public ComTemplate SelectTemplate { get { return _SelectTemplate ?? (_SelectTemplate = new ComTemplate()); } set { _SelectTemplate = value; RaisePropertyChanged("SelectTemplate"); } }



        public ICommand AddToHoelComm
        {
            get { return _AddToHoelComm ?? (_AddToHoelComm = new RelayCommand(param => { ExecAddToComm(); })); }
        }

        /// <summary>
        /// The SelectTemplate getter returns an empty ComTemplate when nothing is chosen, so a null
        /// id means no row was picked. The code and content come from the selected row, while the
        /// types and function come from the record fetched again by id. The hotel code and login
        /// name come from the current stock user, and auditingStatus is set to 1.
        /// </summary>
        private void ExecAddToComm()
        {
            if (SelectTemplate.id == null)
            {
                NotificationShow.ShowWarningBox("请选择要添加的模板!");
                return;
            }
            MyTemplate t = new MyTemplate();
            ComTemplate com = SmsConnect.GetComTemplateById(SelectTemplate.id.ToString());
            t.commonCode = SelectTemplate.templateCode;
            t.content = SelectTemplate.content;
            t.hotelCode = StockUsers.GetStockUser().QlyHotelCode;
            t.loginName = StockUsers.GetStockUser().Name;
            t.firstType = com.firstType;
            t.secondType = com.secondType;
            t.functionCode = com.functionCode;
            t.auditingStatus = 1;
            if (SmsConnect.AddOrEditTemplate(t).Equals("Success"))
            {
                NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                Messenger.Default.Send<string>("CloseSelectComTemplateToHotel");
            }
            else
            {
                NotificationShow.ShowErrorBox(SmsConstants.Failure);
            }
            
        }


        /// <summary>
        /// Holds the last search result. The getter never returns null, and SearchData replaces it
        /// on each search.
        /// </summary>
        private DataPage<ComTemplate> _page;

        public DataPage<ComTemplate> Page
        {
            get { return _page ?? (_page = new DataPage<ComTemplate>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

    }
}
