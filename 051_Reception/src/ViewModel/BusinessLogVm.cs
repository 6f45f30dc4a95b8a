/*
 * Shows a paged, filterable list of operation logs for the reception screen. The parameterless
 * constructor calls Inint, which sets a default date range, fills the type choices and runs an
 * initial query. QuerySelect clears the list, marks the view busy and loads one page through
 * AsyncLoadData. It then maps log entries whose big type starts with "Y" into BusinessLogModels,
 * and the completion callback clears the busy flag. The Unity constructor only stores its
 * dependencies, so Inint must run before QuerySelect or the list is still null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.Common;
using Common;
using Constants = Common.Constants;
using Common.ViewModelBase;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Common;
using Microsoft.Practices.Prism.Commands;
using Common.Event;

namespace Reception.ViewModel
{
    public class BusinessLogVm : BaseViewModel
    {
        private IUnityContainer _unity;
        private readonly IRegionManager _regionManager;
        #region 私有变量
        /// <summary>
        /// Holds the raw page returned by the service; BusinessList is built from its List.
        /// </summary>
        private DataPage<TUCheckInLog> _page;
        private String _selectbussinesstype;//日志类别
        private ObservableCollection<string> _bussniestypeList;//业务类型集合
        private ObservableCollection<BusinessLogModels> _businessList;
        private DateTime _starttime;
        private DateTime _endtime;
        #endregion
        #region  构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        public BusinessLogVm(IUnityContainer unity,IRegionManager region)
        {
            // Inint is not called here, so BusinessList and BussniestypeList stay null until it
            // runs.
            this._unity = unity;
            this._regionManager = region;
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public BusinessLogVm()
        {
            // Construction immediately triggers a service query through Inint.
            this.Inint();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void Inint()
        {

            // The dates round-trip through the current culture's short date text to get midnight.
            // If today is the 10th, the range runs from the 8th 00:00 to the 11th 00:00, three
            // whole days.
            this.Starttime=DateTime.Parse(DateTime.Now.AddDays(-2).ToShortDateString()+" 00:00:00");
            this.Endtime = DateTime.Parse(DateTime.Now.AddDays(1).ToShortDateString() + " 00:00:00")
;            this.Selectbussniestype = "全部";//初始化业务类型选中项
            _businessList = new ObservableCollection<BusinessLogModels>();
            _bussniestypeList = new ObservableCollection<string>()
            {
                "全部","预订日志","入住日志","退房日志","订单异动日志","账务日志","离店日志","会员日志","门锁日志","其他"
            };
            // The first load uses the "all" category with no sub-type, room or name filter, plus
            // the default page index and size.
            this.QuerySelect("全部", "", Starttime, Endtime, null, null, Constants.PageIndex, Constants.Pagesize);
            
           
        }
        /// <summary>
        /// 重新加载
        /// </summary>
        public void Refresh()
        {
            
        }
        #endregion
        #region 公共属性

        /// <summary>
        /// 分页数据
        /// </summary>
        public DataPage<TUCheckInLog> Page
        {
            // Created lazily so bindings read an empty page, never null, before the first query.
            get { return _page ?? (_page = new DataPage<TUCheckInLog>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public String Selectbussniestype
        {
            get { return _selectbussinesstype; }
            set
            {
                _selectbussinesstype = value;
                RaisePropertyChanged("Selectbussniestype");
            }
        }
        
        /// <summary>
        /// 业务类型集合
        /// </summary>
        public ObservableCollection<string> BussniestypeList
        {
            get
            {
                return _bussniestypeList;
            }
            set
            {
                _bussniestypeList = value;
                RaisePropertyChanged("BussniestypeList");
            }
        }

        /// <summary>
        /// 业务日志集合
        /// </summary>
        public ObservableCollection<BusinessLogModels> BusinessList
        {
            get { return _businessList; }
            set
            {
                _businessList = value;
                RaisePropertyChanged("BusinessList");
            }
        }

        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime Starttime
        {
            get { return _starttime; }
            set
            {
                _starttime = value;
                RaisePropertyChanged("Starttime");
            }
        }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime Endtime
        {
            get { return _endtime; }
            set
            {
                _endtime = value;
                RaisePropertyChanged("Endtime");
            }
        }

        #endregion
        #region 方法
        /// <summary>
        /// 查询
        /// </summary>
        public void QuerySelect(string bigbusinestype, string businestype,
        DateTime? sarttime, DateTime? endTime, string romno, string name, int pageindex, int pagesize)
        {
            // The list is cleared before the async load starts, so it shows empty while data is
            // fetched.
            this._businessList.Clear();//清空界面列表
            base.IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // The mapped code "0" means no type filter, and no type fields are set.
                string Businestype = Logtype.GetBusinesstype(bigbusinestype, businestype);
                TUCheckInLog log = new TUCheckInLog();
                log.StarTime = sarttime;
                log.EndTime = endTime;
                log.RoomNo = romno;
                log.Name = name;
                if (!Businestype.Equals("0"))
                {
                    log.Bigbusinesstype = Businestype;//业务类型
                    if (!string.IsNullOrEmpty(businestype))
                    {
                        // A non-empty sub-type sets BusinessType to the same mapped code as
                        // Bigbusinesstype, not to the raw sub-type text.
                        log.BusinessType = Businestype;
                    }
                }
                // Assigning Page raises its change notification from inside the load delegate.
                this.Page = ServiceConnect.UserConnect.SearchUCheckInLog(log, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });//查询数据
                ObservableCollection<BusinessLogModels> model = new ObservableCollection<BusinessLogModels>();
                // Filtering happens after paging, so a page can show fewer rows than pagesize.
                // Substring throws on a null or empty Bigbusinesstype.
                foreach (var l in Page.List.Where(p => p.Bigbusinesstype.Substring(0, 1).Equals("Y")))
                {
                    BusinessLogModels bl = new BusinessLogModels();
                    // Each row carries the query's range, not the entry's own time, which is in
                    // CreatDate.
                    bl.StarTime = sarttime;//开始日期
                    bl.EndTime = endTime;//结束日期
                    bl.Orderno = l.OrderNo;//订单号
                    bl.UserName = l.Name;//操作人
                    bl.CreatDate = l.CreateTime;//日志发生时间
                    bl.Creater = l.Creater;//操作人编号
                    bl.Bz = l.Remark;//备注
                    bl.BusinessType = Logtype.GetBusinesstypeByChinesse(l.BusinessType);//业务类型
                    bl.BusinessDail = l.BusinessDetail;//业务详情
                    bl.RoomNo = l.RoomNo;//房号
                    model.Add(bl);                   
                }
                // The whole collection is replaced, so bindings get one change notification
                // instead of per-item updates.
                this.BusinessList = model;
            }, () =>
            {
                // Clears the busy flag that QuerySelect set before the load started.
                IsBusy = false;
            });
        }
        #endregion
        /// <summary>
        /// 日志类型选择（根据按钮获知日志类型)
        /// </summary>
        /// <param name="o">按键</param>
        private void QuerySelects(object o)
        {
            this._businessList.Clear();//清空界面列表
            // A non-string command parameter yields null here.
            string typetitle = o as string;
            string title = String.Empty;
            switch (typetitle)
            {
                case "全部": break;
                case "预订日志": break;
                case "入住日志": break;
                case "退房日志": break;
                case "订单异动日志": break;
                case "账务日志": break;
                case "会员日志": break;
                case "离店日志": break;
                case "门锁日志": break;
                case "其他": break;
            }

        }

        #region 命令
        public DelegateCommand<object> SelectCleanWayCommand
        {
            // Each read of the property builds a new command instance.
            get { return new DelegateCommand<object>(QuerySelects, this.CanExecBusinestype); }
        }

        public bool CanExecBusinestype(object o)
        {
            // The command can always execute.
            return true;
        }
        #endregion


    }
}
