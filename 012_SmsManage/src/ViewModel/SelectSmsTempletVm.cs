/*
 * Lets the user pick one of the current hotel's own SMS templates and hands it back to whoever
 * opened the picker. Setup matches the common-template picker: three filter lists headed by a "全部"
 * placeholder, the placeholders selected, and a first search run in the constructor. Searches are
 * limited to auditingStatus 1 and the logged-in hotel's code. Confirming sends the selected
 * MyTemplate under the "SelectedMyTemplate" token and then sends the close message, in that order,
 * so the receiver gets the template before the picker closes.
 */
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using RelayCommand = MELREVIO.Shared.BaseModel.RelayCommand;

namespace SmsManage.ViewModel
{
    /// <summary>
    /// 设计和信息界面选择我的模板的功能
    /// </summary>
    public class SelectSmsTempletVm : BaseViewModel
    {
        /// <summary>
        /// 确认
        /// </summary>
        private RelayCommand _ConfirmCommand;

        /// <summary>
        /// Used by SearchData as the content filter.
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
            // The getter creates the list lazily with the placeholder as its only item, so a bound
            // list is never empty.
            get
            {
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
        /// Returns an empty LevelInfo when nothing is selected, so reading typeCode in SearchData
        /// cannot hit null.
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
        private ObservableCollection<MyTemplate> _SelectTemplateList;
        /// <summary>
        /// 选择的模板
        /// </summary>
        public ObservableCollection<MyTemplate> SelectTemplateList { get { return _SelectTemplateList ?? (_SelectTemplateList = new ObservableCollection<MyTemplate>()); } set { _SelectTemplateList = value; RaisePropertyChanged("SelectTemplateList"); } }


        public SelectSmsTempletVm()
        {
            InitData();
            SearchData(SmsConstants.PageIndex, SmsConstants.PageSize);
        }


        /// <summary>
        /// Each list is reset through its backing field so the placeholder is first, then the
        /// server results are appended and the placeholder is selected. First() always succeeds
        /// because the placeholder was added just before.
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
        /// Builds the filter from the current selections plus the current stock user's hotel code,
        /// so only that hotel's templates with auditingStatus 1 come back. Page and
        /// SelectTemplateList are both replaced with the new page.
        /// </summary>
        public void SearchData(int pageIndex, int pageSize)
        {
            MyTemplate t = new MyTemplate()
            {
                auditingStatus = 1,
                firstType = SelectedFirst.typeCode,
                secondType = SelectedSecond.typeCode,
                content = this.KeyString,
                hotelCode = StockUsers.GetStockUser().QlyHotelCode,
                functionCode = SelectTempletFun.functionCode,
            };
            Page = SmsConnect.SearchMyTemplate(t, new PageUtil(1) { PageIndex = pageIndex, Pagesize = pageSize });
            SelectTemplateList = Page.List;
        }

        /// <summary>
        /// Fetches the second-level types under the selected first-level code, puts the placeholder
        /// at index 0 and resets the selection to it. The SelectedFirst setter does not trigger
        /// this, so the view must call it after changing the first-level choice.
        /// </summary>
        public void SelectedFirstType()
        {
            var r = SmsConnect.SearchSecondType(new LevelInfo { parentCode = this.SelectedFirst.typeCode });
            r.Insert(0, new LevelInfo { name = "全部" });
            SecondType = r;
            this.SelectedSecond = this.SecondType.Where(cc => cc.name == "全部").First();
        }


        /// <summary>
        /// A new command is built on each get, and it always searches with the default SmsConstants
        /// paging.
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

        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => { ConfirmCom(); })); }
        }

        /// <summary>
        /// When no row was picked, the SelectTemplate getter yields a new empty MyTemplate, and
        /// that is what gets sent.
        /// </summary>
        private void ConfirmCom()
        {
            Messenger.Default.Send<object>(SelectTemplate, "SelectedMyTemplate");
            Messenger.Default.Send<string>("CloseSelectTemplate");
        }


        /// <summary>
        /// 选择的模板
        /// </summary>
        private MyTemplate _SelectTemplate;
        /// <summary>
        /// 选择的模板
        /// </summary>
        public MyTemplate SelectTemplate { get { return _SelectTemplate ?? (_SelectTemplate = new MyTemplate()); } set { _SelectTemplate = value; RaisePropertyChanged("SelectTemplate"); } }



        /// <summary>
        /// Holds the last search page. The getter never returns null.
        /// </summary>
        private DataPage<MyTemplate> _page;

        public DataPage<MyTemplate> Page
        {
            get { return _page ?? (_page = new DataPage<MyTemplate>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
    }
}
