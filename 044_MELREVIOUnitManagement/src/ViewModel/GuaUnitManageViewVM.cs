/*
 * Drives a screen that lists agreement units page by page and exports them to Excel. Construction
 * loads the salesperson and unit-type dropdowns first, then asks for page 1. Each refresh re-reads
 * two permission switches, builds a query from the current filters, labels each row's status and
 * marks which rows may be edited. The Excel export reuses the same query builder in batches of
 * 1000 rows. The disable and audit actions work on the selected row, send it to the server and
 * reload page 1.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;


namespace MELREVIO.UnitManagement.ViewModel
{
    public class GuaUnitManageViewVM : BaseViewModel
    {
        /// <summary>
        /// True when the logged-in user has a blank hotel code; it is set once in the constructor.
        /// </summary>
        public bool IsFromLink;
        /// <summary>
        /// Falls back to 1 when the user's BusinessSource is null.
        /// </summary>
        public short Platform;
        private RelayCommand _ExecExportComm;
        private Visibility singleDepe;
        public GuaUnitManageViewVM()
        {
            // Both values are read from the current user once, at construction, and are not
            // updated later.
            IsFromLink = String.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode);
            Platform = StockUsers.GetStockUser().BusinessSource ?? (short)1;
            _UserList = new ObservableCollection<UsersModel>();
            // Holds a placeholder until Init replaces it with the "all" entry from the loaded
            // list.
            _SelectedUser = new UsersModel();
            _IsShowTheHotelUnit = true;
            // Init must run before Refresh. GetQueryModel reads SelectClassify.TypeCode, and
            // SelectClassify has no default, so a refresh before Init would throw a
            // NullReferenceException.
            Init();
            Refresh(1);
        }

        /// <summary>
        /// 查询关联客户筛选条件
        /// </summary>
        /// <returns></returns>
        private ProtocolUnitModel GetQueryModel()
        {
            // Only the filters that are set are copied into the model. For example, with the "all"
            // salesperson, an empty name box and the own-hotel box unticked, only ClassifyCode and
            // IsDisable are filled.
            var newDetailViewModel = new ProtocolUnitModel();

            // The "all" entry that Init adds has a null UserId, so picking it adds no salesperson
            // filter.
            if (SelectedUser.UserId != null)
            {
                newDetailViewModel.UserId = SelectedUser.UserId;
            }
            if (UnitName != null && UnitName != "")
            {
                // The name is upper-cased before it goes into the query, so "abc" is sent as
                // "ABC".
                newDetailViewModel.strName = UnitName.ToUpper();
            }

            if (IsShowTheHotelUnit == true)
            {
                // When the box is ticked, the query is limited to the current user's hotel code.
                // The box starts ticked, so the first load is scoped this way.
                newDetailViewModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            }

            // For the "all" type entry this is null.
            newDetailViewModel.ClassifyCode = SelectClassify.TypeCode;

            //判断是否显示禁用
            if (IsShowDisable == true)
            {
                // A null IsDisable leaves the state unset. Otherwise 0 is sent, and 0 is the value
                // Refresh labels as not frozen.
                newDetailViewModel.IsDisable = null;
            }
            else {
                newDetailViewModel.IsDisable = 0;
            }
            return newDetailViewModel;
        }
        /// <summary>
        /// 刷新方法
        /// </summary>
        /// <param name="pageIndex"></param>
        public void Refresh(int pageIndex)
        {
            // IsBusy is cleared only by the completion callback passed to LoadData, not at the end
            // of the work delegate.
            IsBusy = true;

            var loader = new AsyncLoadData();
            loader.LoadData(() =>
            {
                //加载客户权限、
                GetUnitParam();
                // pageIndex is passed through as the page number, and the page size comes from
                // Constants.PageSize.
                Page = ServiceConnect.SearchProtocolUnitForList(GetQueryModel(), new PageUtil(1) { PageIndex = pageIndex, Pagesize = Constants.PageSize }, false);

                var sd = Page.List.ToObservableCollection();
                var newsd = new ObservableCollection<ProtocolUnitModel>();
                foreach (var item in sd)
                {

                    // A frozen flag (IsDisable 1) takes priority over the contract dates. A row is
                    // labelled expired only when both contract dates are present and the end is
                    // before now. For example, IsDisable 0 with an end date of yesterday gives the
                    // expired label; a missing begin or end date gives the valid label.
                    if (item.IsDisable == 1)
                    {
                        item.CustomerState = "冻结";
                    }
                    else if (item.ContractBegin != null && item.ContractEnd != null)
                    {
                        if (item.ContractEnd < DateTime.Now)
                        {
                            item.CustomerState = "过期";
                        }
                        else
                        {
                            item.CustomerState = "有效";
                        }
                    }
                    else
                    {
                        item.CustomerState = "有效";
                    }
                    newsd.Add(item);
                }

                // The whole labelled list is assigned at once, so the binding gets a single change
                // notification for the new page.
                ProtocolUnitModelList = newsd;
                // This must come after the assignment, because isEdit walks ProtocolUnitModelList.
                isEdit();
            }, () => { IsBusy = false; });

        }
        /// <summary>
        /// 初始化 协议客户
        /// </summary>
        /// <returns></returns>
        private void Init()
        {
            // Only users that match the current hotel code with Salesman = 1 are asked for.
            UserList = ServiceConnect.SearchUserForList(new UsersModel()
            {
                HotelCode = StockUsers.GetStockUser().HotelCode,
                Salesman = 1,
            });
            // An "all" entry with a null UserId goes at index 0 and is then selected, so no
            // salesperson filter applies at first.
            UserList.Insert(0, new UsersModel() { Name = "全部", UserId = null });
            SelectedUser = UserList.First();

            ClassifyList = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify() { SubjectType = Constants.DWLX }, false);
            // The same pattern is used for unit types: the "all" entry has a null TypeCode and is
            // selected by default.
            ClassifyList.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            SelectClassify = ClassifyList.First();
        }
        private void GetUnitParam()
        {
            // Export is allowed either when the user has no hotel code or when the UNIT-OUT link
            // control returns true.
            isUnitExport = String.IsNullOrWhiteSpace(StockUsers.GetStockUser().HotelCode) || ServiceConnect.GetLinkSystemControl("UNIT-OUT");
            isUnitModift = ServiceConnect.GetLinkSystemControl("UNIT-MODIFT");
        }

        /// <summary>
        /// Rows from the user's own hotel are always editable, and other hotels' rows depend on the
        /// UNIT-MODIFT control. A row with a null HotelCode counts as another hotel's row.
        /// </summary>
        private void isEdit()
        {

            // With no rows there is nothing to mark.
            if (ProtocolUnitModelList.Count == 0)
            {
                return;
            }
            ProtocolUnitModelList.ToList().ForEach(x =>
            {
                // The match is a case-sensitive string Equals against the current user's hotel
                // code, which is read again for each row.
                if (x.HotelCode != null && x.HotelCode.Equals(StockUsers.GetStockUser().HotelCode))
                {
                    x.IsEnabled = true;
                }
                else
                {
                    x.IsEnabled = isUnitModift;
                }
            });
        }

        /// <summary>
        /// 禁启用按钮Command
        /// </summary>
        public void ExcuteDisableCommand()
        {
            try
            {
                // The request carries only the selected row's Id and a flipped IsDisable, and it
                // needs a selected row. For example, a row with IsDisable 1 is sent as 0 (enable),
                // and any other value is sent as 1 (disable).
                var tempModel = new ProtocolUnitModel() { Id = ProtocolUnitModelItem.Id, IsDisable = ProtocolUnitModelItem.IsDisable };
                string temp = "";
                if (ProtocolUnitModelItem.IsDisable == 1)
                {
                    tempModel.IsDisable = 0;
                    temp = "启用";
                }
                else
                {
                    tempModel.IsDisable = 1;
                    temp = "禁用";
                }
                var result = ServiceConnect.DeleteProtocolUnit(tempModel);
                if (result)
                {
                    NotificationShow.ShowSuccessBox(temp + Constants.SUCCESS);
                    // After a success the list goes back to page 1, whatever page was being shown.
                    Refresh(1);
                }
                else
                {
                    NotificationShow.ShowSuccessBox(temp + Constants.Failure);
                }
            }
            catch (Exception)
            {
                throw;
            }



        }

        /// <summary>
        /// 审核审核Command
        /// </summary>
        public void AuditingHandleCommand()
        {
            try
            {
                // The request carries only the Id and IsAuditing = 1.
                var tempModel = new ProtocolUnitModel() { Id = ProtocolUnitModelItem.Id, IsAuditing = 1 };
                var reselt = UMessageBox.Show(Constants.TOOLTIPTITLE, "确定审核当前选中项！");
                // Anything other than a true confirmation returns before the server is called.
                if (reselt != true)
                {
                    return;
                }
                var result = ServiceConnect.DeleteProtocolUnit(tempModel);
                if (result)
                {
                    NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                    Refresh(1);
                }
                else
                {
                    NotificationShow.ShowSuccessBox(Constants.Failure);
                }
            }
            catch (Exception)
            {
                throw;
            }



        }

        /// <summary>
        /// 导出Excel命令
        /// </summary>
        public ICommand ExecExportComm
        {
            get { return _ExecExportComm ?? (_ExecExportComm = new RelayCommand(param => ExecExport())); }
        }

        /// <summary>
        /// 导出Excel执行
        /// </summary>
        private void ExecExport()
        {
            // The header map, the batch loader and the value transform must agree on property
            // names. The row count per batch is 1000, matching the page size in
            // CreateExportDataSoure.
            ExportToExcel.ExcelPartial<ProtocolUnitModel, List<ProtocolUnitModel>>("单位信息", CreateDic(), CreateExportDataSoure, DataTransformFunc, null, null, 1000, 10000);
        }


        /// <summary>
        /// Excel导出 参数转换 方法
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            object retVal = null;
            //Switch对不同的参数值加以不同的判断方法
            switch (name)
            {
                case "CustomerLevel":
                    // Both casts unbox value as a short, so a value of any other boxed type throws
                    // InvalidCastException. A CustomerLevel outside 0 to 2 leaves retVal null,
                    // which gives an empty cell.
                    switch ((short)value)
                    {
                        case 0:
                            retVal = "一般客户";
                            break;
                        case 1:
                            retVal = "常规客户";
                            break;
                        case 2:
                            retVal = "重大客户";
                            break;
                        default:
                            break;
                    }
                    break;
                case "IsAuditing":
                    // Only 1 counts as audited, and every other value gets the not-audited label.
                    retVal = (short)value == 1 ? "已审核" : "未审核";
                    break;
                default:
                    // Columns that are not listed above are written unchanged.
                    retVal = value;
                    break;
            }
            return retVal;
        }

        /// <summary>
        ///Excel导出 表头与实体字段生成Dic 
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Each key is a ProtocolUnitModel property name and each value is its column header.
            // CustomerLevel and IsAuditing must stay in step with the cases in DataTransformFunc.
            return new Dictionary<string, string>
            {
                {"Name","单位名称"},
                {"Linkman","联系人"},
                {"UserName","销售员"},
                {"Mobile","手机号"},
                {"Addr","单位地址"},
                {"AttachName","挂账额度"},
                
                {"UnSk","未结金额"},
                {"PrePay","预收款"},
                {"IsDisable","是否有效"},
                {"ContractEnd","协议终止日期"},
                {"Remark","备注"},
                {"CustomerLevel","客户等级"},
                {"IsAuditing","审核状态"},
                {"Fax","传真"},
                {"ContractNo","合同号"},
                {"ClassifyName","单位类别"},
                {"HotelName","来源"}
            };
        }

        /// <summary>
        ///Excel导出 分批次查询填充datasource 
        /// </summary>
        /// <param name="execount"></param>
        /// <returns></returns>
        private List<ProtocolUnitModel> CreateExportDataSoure(int execount)
        {
            // Each call fetches batch execount of the filtered list, 1000 rows as passed to
            // ExcelPartial, with the same filters as the screen.
            var result = ServiceConnect.SearchProtocolUnitForList(GetQueryModel(), new PageUtil(1) { PageIndex = execount, Pagesize = 1000 }, true);
            return result.List.ToList();
        }

        #region 是否可导出

        /// <summary>
        ///判断是否可导出
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        bool CanExecExport(object o)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// 修改单位合账
        /// </summary>
        public Visibility SingleDepe
        {
            get { return singleDepe; }
            set
            {
                singleDepe = value;
                RaisePropertyChanged("SingleDepe");
            }
        }
        /// <summary>
        /// Set in GetUnitParam and read by isEdit for rows from other hotels.
        /// </summary>
        public bool isUnitModift { get; private set; }

        private ObservableCollection<ProtocolUnitModel> _ProtocolUnitModelList;

        /// <summary>
        /// 协议客户数据集合
        /// </summary>
        public ObservableCollection<ProtocolUnitModel> ProtocolUnitModelList
        {
            get
            {
                // Created on first read so that isEdit and the binding never see null before the
                // first load.
                if (_ProtocolUnitModelList == null)
                {
                    _ProtocolUnitModelList = new ObservableCollection<ProtocolUnitModel>();
                }
                return _ProtocolUnitModelList;

            }
            set
            {
                _ProtocolUnitModelList = value;
                RaisePropertyChanged("ProtocolUnitModelList");

            }
        }

        /// <summary>
        /// The target of the disable and audit commands; both read its Id without a null check.
        /// </summary>
        private ProtocolUnitModel _ProtocolUnitModelItem;
        /// <summary>
        /// 协议客户选中项
        /// </summary>
        public ProtocolUnitModel ProtocolUnitModelItem
        {
            get
            {
                return _ProtocolUnitModelItem;

            }
            set
            {
                _ProtocolUnitModelItem = value;
                RaisePropertyChanged("ProtocolUnitModelItem");


            }
        }
        private string _UnitName;

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName
        {
            get { return _UnitName; }
            set
            {
                _UnitName = value;
                RaisePropertyChanged("UnitName");
            }
        }
        private ObservableCollection<UsersModel> _UserList;

        /// <summary>
        /// 工作人员下拉菜单
        /// </summary>
        public ObservableCollection<UsersModel> UserList
        {
            get { return _UserList; }
            set
            {
                _UserList = value;
                RaisePropertyChanged("UserList");
            }
        }

        private UsersModel _SelectedUser;
        /// <summary>
        /// 工作人员下拉菜单选中值
        /// </summary>
        public UsersModel SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                RaisePropertyChanged("SelectedUser");
            }
        }
        private bool _IsBusy;

        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }

            set
            {
                // A notification is raised only when the value really changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        private DataPage<ProtocolUnitModel> _page;
        /// <summary>
        /// 页面数据 协议客户
        /// </summary>
        public DataPage<ProtocolUnitModel> Page
        {
            // Created on first read; Refresh replaces it with the server's page.
            get { return _page ?? (_page = new DataPage<ProtocolUnitModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private bool _IsShowTheHotelUnit;

        /// <summary>
        /// 显示本分店单位
        /// </summary>
        public bool IsShowTheHotelUnit
        {
            get { return _IsShowTheHotelUnit; }
            set
            {
                _IsShowTheHotelUnit = value;
                RaisePropertyChanged("IsShowTheHotelUnit");
            }
        }
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;

        /// <summary>
        /// 渠道
        /// </summary>
        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                if (_BusinessSourceList == null)
                {
                    _BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                }
                return _BusinessSourceList;
            }
            set
            {
                _BusinessSourceList = value;
                RaisePropertyChanged("BusinessSourceList");
            }
        }

        private BusinessSourceModel _BusinessSourceItem;
        /// <summary>
        /// 渠道
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                if (_BusinessSourceItem == null)
                {
                    _BusinessSourceItem = new BusinessSourceModel();
                }
                return _BusinessSourceItem;
            }
            set
            {
                _BusinessSourceItem = value;
                RaisePropertyChanged("BusinessSourceItem");
            }
        }
        private bool _IsShowDisable;

        /// <summary>
        /// 显示禁用单位
        /// </summary>
        public bool IsShowDisable
        {
            get { return _IsShowDisable; }
            set
            {
                _IsShowDisable = value;
                RaisePropertyChanged("IsShowDisable");
            }
        }

        private ObservableCollection<YUSubjectionClassify> _ClassifyList;

        /// <summary>
        /// 单位类型（本单位自己定义）
        /// </summary>
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            get
            {
                if (_ClassifyList == null)
                {
                    _ClassifyList = new ObservableCollection<YUSubjectionClassify>();
                }
                return _ClassifyList;
            }
            set
            {
                _ClassifyList = value;
                RaisePropertyChanged("ClassifyList");
            }
        }
        private YUSubjectionClassify _SelectClassify;

        /// <summary>
        /// 单位类型（本单位自己定义）
        /// </summary>
        public YUSubjectionClassify SelectClassify
        {
            get
            {
                return _SelectClassify;
            }
            set
            {
                _SelectClassify = value;
                RaisePropertyChanged("SelectClassify");
            }
        }

        private bool _isUnitExport;
        public bool isUnitExport
        {
            get { return _isUnitExport; }
            set
            {
                _isUnitExport = value;
                RaisePropertyChanged("isUnitExport");
            }
        }
    }
}
