/*
 * Backs a screen that searches operation logs and change logs page by page. The constructor sets
 * today's time range and calls InitOperationTypeList, which fills the filter lists and loads the
 * current user's business sites. It then loads the first page. Refresh turns the bound filter
 * properties into a fresh YUOperation query, sends it to the front service, and stores the
 * returned page in Page and OperationList. InitOperationTypeList must run before Refresh, because
 * Refresh reads SiteCodeList and SelectBusinessSiteInfo, which it fills. IsBusy is true while a
 * load runs.
 */
using ALMERO.Common;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using MELREVIO.Shared.Thread;
using ALMERO.Common.Module;

namespace ALMERO.FrontManage.ViewModel
{
    public class QueryOperationLogVM : BaseViewModel
    {
        /// <summary>
        /// Built by the constructor with today's range and the current site code. Refresh builds
        /// its own query model from the bound properties rather than reading this one.
        /// </summary>
        public YUOperation operation;

        #region 属性
        private List<YUOperation> _OperationList;
        /// <summary>
        /// 操作人员
        /// </summary>
        public List<YUOperation> OperationList
        {
            // Created on first read, so bindings never see null; assigning a new list raises the
            // change notification.
            get { return _OperationList ?? (_OperationList = new List<YUOperation>()); }
            set
            {
                _OperationList = value;
                RaisePropertyChanged("OperationList");
            }
        }

        private List<string> _LogTypeList;
        /// <summary>
        /// 日志类型
        /// </summary>
        public List<string> LogTypeList
        {
            // Starts empty. InitOperationTypeList adds the two log type names on construction.
            get { return _LogTypeList ?? (_LogTypeList = new List<string>()); }
            set
            {
                _LogTypeList = value;
                RaisePropertyChanged("LogTypeList");
            }
        }

        private string _logTypeItem;
        /// <summary>
        /// 日志类型
        /// </summary>
        public string LogTypeItem
        {
            // Picks which filter Refresh uses. Only the exact text "操作日志" selects the
            // operation-log branch; any other value, including null, falls to the change-log
            // branch.
            get { return _logTypeItem; }
            set
            {
                _logTypeItem = value;
                RaisePropertyChanged("LogTypeItem");
            }
        }

        private ObservableCollection<string> _unusualLogList;
        /// <summary>
        /// 异动日志操作类型集合
        /// </summary>
        public ObservableCollection<string> UnusualLogList
        {
            get
            {
                // Filled with fixed entries on first read. Index 0 is "全部", which Refresh sends as
                // an empty operation type.
                if (_unusualLogList == null)
                {
                    _unusualLogList = new ObservableCollection<string>();

                    _unusualLogList.Add("全部");
                    _unusualLogList.Add("退菜");
                    _unusualLogList.Add("反结账");
                    _unusualLogList.Add("会员异动");
                    _unusualLogList.Add("其他");
                }
                return _unusualLogList;
            }
            set
            {
                _unusualLogList = value;
                RaisePropertyChanged("UnusualLogList");
            }
        }

        private string _unusualLogItem;
        /// <summary>
        /// 异动日志操作类型
        /// </summary>
        public string UnusualLogItem
        {
            get { return _unusualLogItem; }
            set
            {
                _unusualLogItem = value;
                RaisePropertyChanged("UnusualLogItem");
            }
        }


        private ObservableCollection<string> _operationTypeList;



        /// <summary>
        /// 操作类型集合
        /// </summary>
        public ObservableCollection<string> OperationTypeList
        {
            get
            {
                // Fixed list built on first read. "全部" at index 0 is sent to the service as an
                // empty operation type; every other entry is sent as its own text.
                if (_operationTypeList == null)
                {
                    _operationTypeList = new ObservableCollection<string>();

                    _operationTypeList.Add("全部");
                    _operationTypeList.Add("开台");
                    _operationTypeList.Add("转台");
                    _operationTypeList.Add("并台");
                    _operationTypeList.Add("联台");
                    _operationTypeList.Add("下单");
                    _operationTypeList.Add("赠菜");
                    _operationTypeList.Add("转菜");
                    _operationTypeList.Add("结账");
                    _operationTypeList.Add("打折优惠");
                    _operationTypeList.Add("预定");
                    _operationTypeList.Add("预定账务");
                }
                return _operationTypeList;
            }
            set
            {
                _operationTypeList = value;
                RaisePropertyChanged("OperationTypeList");
            }
        }

        private string _operationType;
        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperationType
        {
            get { return _operationType; }
            set
            {
                _operationType = value;
                RaisePropertyChanged("OperationType");
            }
        }

        /// <summary>
        /// 初始化操作类型集合
        /// </summary>
        public void InitOperationTypeList()
        {
            // Index 1 is the first real type, not "全部", so the screen opens filtered to that one
            // type. ElementAtOrDefault gives null instead of throwing if a list is shorter.
            OperationType = OperationTypeList.ElementAtOrDefault(1);
            UnusualLogItem = UnusualLogList.ElementAtOrDefault(1);

            // The two names are appended, not replaced, so a second call to this method would list
            // them twice.
            if (_LogTypeList == null)
            {
                _LogTypeList = new List<string>();
            }

            _LogTypeList.Add("操作日志");
            _LogTypeList.Add("异动日志");

            // Fetches the sites tied to the current user, using the user id as BusinessCode and
            // the user's hotel code.
            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = (int)BusinessType.User, HotelCode=User.GetUser().HotelCode }); ;
            // Copies the real site codes before the "全部" row is inserted, so SiteCodeList never
            // holds the placeholder's null code.
            BusinessSiteInfoList.ToList().ForEach(x => { SiteCodeList.Add(x.SiteCode); });
            // The placeholder row has a null SiteCode. Refresh reads a null SiteCode as "all of
            // the user's sites".
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness
            {
                SiteName = "全部",
                SiteCode = null
            });
            // Starts on the "全部" placeholder, so the first load covers every site in SiteCodeList.
            SelectBusinessSiteInfo = BusinessSiteInfoList.First();
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public QueryOperationLogVM()
        {
            // The time range runs from midnight to one second before the next midnight. For
            // example, a call at 14:30 gives 00:00:00 to 23:59:59 of the same day.
            operation = new YUOperation
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1),
                SideCode=User.GetSiteCode().SiteCode
            };

            // Must run before Refresh so the site codes and the selected site exist when the first
            // query is built.
            InitOperationTypeList();
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            Refresh(Constants.PageIndex);
        }

        private DataPage<YUOperation> _page;
        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<YUOperation> Page
        {
            // Created on first read so bindings never see null; Refresh replaces it with the
            // service result.
            get { return _page ?? (_page = new DataPage<YUOperation>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private string _TableNumber;
        /// <summary>
        /// 桌台号
        /// </summary>
        public string TableNumber
        {
            get { return _TableNumber ; }
            set
            {
                _TableNumber = value;
                RaisePropertyChanged("TableNumber");
            }
        }
        private string _OrderNo;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return _OrderNo; }
            set
            {
                _OrderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }
        private string _CreateName;
        /// <summary>
        /// 创建者
        /// </summary>
        public string CreateName
        {
            get { return _CreateName; }
            set
            {
                _CreateName = value;
                RaisePropertyChanged("CreateName");
            }
        }
        private DateTime _BeginTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _BeginTime ; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        private DateTime _EndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }


        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 所属营业点列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选中的所属营业点
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // If nothing is selected, an empty instance is returned. Its null SiteCode makes
            // Refresh query all sites.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private List<string> _siteCodeList;
        /// <summary>
        /// 营业点编码集合
        /// </summary>
        public List<string> SiteCodeList
        {
            // Unlike the other lazy getters, this one assigns through the property setter, so the
            // first read also raises SiteCodeList's change notification.
            get { return _siteCodeList ??(SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
        private bool _IsBusy;
        /// <summary>
        /// 是否忙碌
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises a notification only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }
        #endregion

        #region 方法
        /// <param name="pageIndex">页索引</param>
        public void Refresh(int pageIndex)
        {
            // Set before the work starts. The second delegate passed to LoadData clears it when
            // the load finishes.
            this.IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                YUOperation opModel = new YUOperation();
                // A null code means the "全部" row (or no selection), so the filter spans every code
                // gathered in InitOperationTypeList.
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    List<string> siteCode = SiteCodeList;

                    // Builds a quoted, comma-separated list. For example, codes A01 and B02 become
                    // 'A01','B02'. An empty SiteCodeList yields just ''.
                    opModel.WhereSiteCode = "'" + string.Join("','", siteCode) + "'";
                }
                else
                {
                    opModel.WhereSiteCode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
                }
                opModel.OrderNo = this.OrderNo;

                opModel.BeginTime = BeginTime;
                opModel.EndTime = EndTime;
                opModel.TableNumber = TableNumber;
                opModel.CreaterName = CreateName;
                // The log type chooses which dropdown supplies the operation type and which
                // LogType value is sent.
                if (LogTypeItem == "操作日志")
                {
                    if (OperationType == "全部")
                    {
                        opModel.OperationType = "";
                    }
                    else
                    {
                        opModel.OperationType = OperationType;
                    }

                    opModel.LogType = (short)OperationLogType.OperateLog;
                }
                else
                {
                    if (UnusualLogItem == "全部")
                    {
                        opModel.OperationType = "";
                    }
                    else
                    {
                        opModel.OperationType = UnusualLogItem;
                    }

                    opModel.LogType = (short)OperationLogType.UnusualLog;
                }

                // The page size comes from Constants.PageSize. OperationList gets a List copy of
                // the returned page's items for binding.
                Page = ServiceConnect.FrontConnect.SearchOperationLogForList(opModel, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                this.OperationList = Page.List.ToList();
            }, () => { this.IsBusy = false; });
        }
        #endregion
    }
}
