/*
 * Backs a screen that queries intermediary receivable accounts one page at a time and exports them
 * to Excel. Init fills the filter lists, loads the intermediaries and runs the first query. The
 * query, page and payment-selection commands all go through GetReceivablesModel, which turns the
 * date, receivables-type, payment-type and intermediary selections into a THUnitAccount filter and
 * stores the returned page in ReceivablesModel. That filter is kept in _thUnitAccout, and the
 * export reuses the one built by the latest query, passing a null PageUtil to fetch the list.
 * Changing SelectedReceivablesType swaps the payment-method list and resets the payment selection
 * to "全部".
 */
namespace CustomerManagement.ViewModel
{
    using Common;
    using static Common.Event.CustomShowMessage;
    using Common.ViewModelBase;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.User;
    using MELREVIO.Server.Models.Utils;
    using MELREVIO.Shared.Utils;
    using Microsoft.Practices.Prism.Commands;
    using Model;
    using Model.Common;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    public class IntermediarReceivablesQueryViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Filter built by the latest GetReceivablesModel call; it is replaced on every query and
        /// read again by CreateExportDataSoure, so the export follows whatever conditions were last
        /// queried, not the current selections.
        /// </summary>
        THUnitAccount _thUnitAccout = null;
        
        public IntermediarReceivablesQueryViewModel()
        {
            Init();
        }

        /// <summary>
        /// Order matters: SelectedReceivablesType is set before the payment list is assigned, and
        /// its setter already replaces PaymentTypeList and resets SelectedPaymentType, so the later
        /// assignment only recreates the same ten entries.
        /// </summary>
        void Init()
        {
            CostDateList = new ObservableCollection<string>
            {
                "全部","今日","昨天","上周","本周","上月","本月"
            };

            SelectedCostDate = "全部";

            ReceivablesTypeList = new ObservableCollection<string>
            {
                "全部","结算","预收款"
            };

            SelectedReceivablesType = "全部";

            PaymentTypeList = new ObservableCollection<string>
            {
                "全部","现金","银行卡","会员卡","支票","预收款","佣金","支付宝","微信","自定义"
            };

            SelectedPaymentType = "全部";

            // An empty TUMedi is passed as the search condition, and Distinct runs before the
            // results are added. Items are added to the existing collection rather than by
            // replacing it, so bindings receive Add notifications instead of a property change.
            ServiceConnect.UserConnect.SearchUMedi(new TUMedi()).Distinct().ToList().ForEach(item => 
            {
                BillIntermediaryList.Add(item);
            });

            // Loads the first page straight away, using the default selections set above, so the
            // screen opens with data.
            GetReceivablesModel
                (new PageUtil()
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                });
        }

        #region 页面属性

        /// <summary>
        /// 时间选择内容
        /// </summary>
        private ObservableCollection<string> _costDateList = new ObservableCollection<string>();
        private string _selectedCostDate;
        public string SelectedCostDate
        {
            get { return _selectedCostDate; }
            set
            {
                _selectedCostDate = value;
                RaisePropertyChanged("SelectedCostDate");
            }
        }
        public ObservableCollection<string> CostDateList
        {
            get { return _costDateList; }
            set
            {
                _costDateList = value;

                RaisePropertyChanged("CostDateList");
            }
        }

        /// <summary>
        /// 支付方式(收款类型)内容
        /// </summary>
        ObservableCollection<string> _receivablesTypeList = new ObservableCollection<string>();
        string _selectedReceivablesType;
        /// <summary>
        /// The switch runs before the new value is stored, so PaymentTypeList and
        /// SelectedPaymentType are already updated when the "SelectedReceivablesType" notification
        /// fires. A value matching no case leaves the payment list as it was.
        /// </summary>
        public string SelectedReceivablesType
        {
            get { return _selectedReceivablesType; }
            set
            {
                switch (value)
                {
                    case "全部":
                        PaymentTypeList = new ObservableCollection<string>
                        {
                            "全部","现金","银行卡","会员卡","支票","预收款","佣金","支付宝","微信","自定义"
                        };

                        // Every branch resets the payment choice to "全部", so a payment method
                        // picked earlier is dropped whenever the receivables type changes.
                        SelectedPaymentType = "全部";
                        break;

                    case "结算":
                        PaymentTypeList = new ObservableCollection<string>
                        {
                            "全部","现金","银行卡","会员卡","支票","预收款","佣金","支付宝","微信","自定义"
                        };

                        SelectedPaymentType = "全部";
                        break;

                    case "预收款":
                        // The "预收款" list has six entries: it leaves out "会员卡", "预收款", "佣金" and
                        // "自定义", so only these six can reach the "预收款" branch of
                        // GetReceivablesModel.
                        PaymentTypeList = new ObservableCollection<string>
                        {
                            "全部","现金","银行卡","支票","支付宝","微信"
                        };

                        SelectedPaymentType = "全部";
                        break;
                }

                _selectedReceivablesType = value;

                RaisePropertyChanged("SelectedReceivablesType");                             
            }

        }
        public ObservableCollection<string> ReceivablesTypeList
        {
            get { return _receivablesTypeList; }
            set
            {
                _receivablesTypeList = value;

                RaisePropertyChanged("ReceivablesTypeList");
            }
        }

        /// <summary>
        /// 支付类型(支付方式)
        /// </summary>
        private string _SelectedPaymentType;
        public string SelectedPaymentType
        {
            get { return _SelectedPaymentType; }
            set
            {
                _SelectedPaymentType = value;

                RaisePropertyChanged("SelectedPaymentType");
            }
        }
        ObservableCollection<string> _PaymentTypeList;
        public ObservableCollection<string> PaymentTypeList
        {
            get { return _PaymentTypeList; }
            set
            {
                _PaymentTypeList = value;

                RaisePropertyChanged("PaymentTypeList");
            }
        }

        /// <summary>
        /// 支付方式(收款类型)-结算-支付方式
        /// </summary>
        string _selectedPaymentType_Settlement;
        public string SelectedPaymentType_Settlement
        {
            get { return _selectedPaymentType_Settlement; }
            set
            {
                _selectedPaymentType_Settlement = value;
                RaisePropertyChanged("SelectedPaymentType_Settlement");
            }
        }

        ObservableCollection<string> _paymentType_SettlementList;
        public ObservableCollection<string> PaymentType_SettlementList
        {
            get { return _paymentType_SettlementList; }
            set 
            {
                _paymentType_SettlementList = value;
                RaisePropertyChanged("PaymentType_SettlementList");
            }
        }

        /// <summary>
        /// 支付方式(收款类型)-预收款-支付方式
        /// </summary>
        private string _selectedPaymentType_BeforeHand;
        public string SelectedPaymentType_BeforeHand
        {
            get { return _selectedPaymentType_BeforeHand; }
            set 
            {
                _selectedPaymentType_BeforeHand = value;
                RaisePropertyChanged("SelectedPaymentType_BeforeHand");
            }
        }
        private ObservableCollection<string> _PaymentType_BeforeHand = new ObservableCollection<string>();

        public ObservableCollection<string> PaymentType_BeforeHandList
        {
            get { return _PaymentType_BeforeHand; }
            set 
            {
                _PaymentType_BeforeHand = value;
                RaisePropertyChanged("PaymentType_BeforeHandList");
            }
        }

        /// <summary>
        /// 账目开始、结束时间
        /// </summary>
        private DateTime? _beginDate, _endDate;
        /// <summary>
        /// A user-picked start date; when it or EndDate is set, GetReceivablesModel ignores the
        /// SelectedCostDate quick pick.
        /// </summary>
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;

                RaisePropertyChanged("BeginDate");
            }
        }
        /// <summary>
        /// Stored as picked; GetReceivablesModel adds one day to it before querying.
        /// </summary>
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;

                RaisePropertyChanged("EndDate");
            }
        }

        /// <summary>
        /// 中介
        /// </summary>
        private ObservableCollection<TUMedi> _billIntermediaryList = new ObservableCollection<TUMedi>();

        public ObservableCollection<TUMedi> BillIntermediaryList
        {
            get { return _billIntermediaryList; }
            set 
            {
                _billIntermediaryList = value;
                RaisePropertyChanged("BillIntermediaryList");
            }
        }
        /// <summary>
        /// The intermediary chosen as a filter; null means CustomAcc is left null in the query.
        /// </summary>
        private TUMedi _billIntermediaryCondition;
        public TUMedi BillIntermediaryCondition
        {
            get { return _billIntermediaryCondition; }
            set 
            {
                _billIntermediaryCondition = value;
                RaisePropertyChanged("BillIntermediaryCondition");
            }
        }

        /// <summary>
        /// 账目数据实体
        /// </summary>
        private DataPage<THUnitAccount> _receivablesModel = new DataPage<THUnitAccount>();

        public DataPage<THUnitAccount> ReceivablesModel
        {
            get { return _receivablesModel; }
            set
            {
                _receivablesModel = value;
                
                RaisePropertyChanged("ReceivablesModel");
            }
        }
        

        #endregion

        #region 命令

        #region 支付方式(收款类型)-结算-支付方式选择改变

        /// <summary>
        /// 支付方式(收款类型)-结算-支付方式选择改变命令
        /// </summary>
        public DelegateCommand<object> SelectedPaymentType_SettlementCommand
        {
            // The getter builds a new DelegateCommand on every access, and the can-execute method
            // always returns true.
            get { return new DelegateCommand<object>(ExecSelectedPaymentType_Settlement, CanExecSelectedPaymentType_Settlement); }
        }

        /// <summary>
        /// Reloads from the first page, so a changed payment selection never stays on a later page
        /// that may no longer exist.
        /// </summary>
        void ExecSelectedPaymentType_Settlement(object o)
        {
            GetReceivablesModel
                (new PageUtil()
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                });
        }

        bool CanExecSelectedPaymentType_Settlement(object o)
        {
            return true;
        }

        #endregion

        #region 支付方式(收款类型)-预收款-支付方式选择改变

        /// <summary>
        /// 支付方式(收款类型)-预收款-支付方式选择改变命令
        /// </summary>
        public DelegateCommand<object> SelectedPaymentType_BeforeHandCommand
        {
            get { return new DelegateCommand<object>(ExecSelectedPaymentType_BeforeHand, CanExecSelectedPaymentType_BeforeHand); }
        }

        void ExecSelectedPaymentType_BeforeHand(object o)
        {
            GetReceivablesModel
                (new PageUtil()
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                });
        }

        bool CanExecSelectedPaymentType_BeforeHand(object o)
        {
            return true;
        }

        #endregion

        #region 查询

        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand
        {
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }

        void ExecQuery()
        {
            GetReceivablesModel
                (new PageUtil()
                {
                    PageIndex = Constants.PageIndex,
                    Pagesize = Constants.Pagesize
                });
        }

        bool CanExecQuery()
        {
            return true;
        }

        #endregion

        #region 分页

        /// <summary>
        /// 分页
        /// </summary>
        public DelegateCommand<object> PageChangedCommand
        {
            // Same pattern as the other commands: a new command each time it is read, always
            // executable.
            get { return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged); }
        }

        /// <summary>
        /// The parameter must be a boxed int page index; any other type makes the unboxing cast
        /// throw InvalidCastException. Only the index comes from the pager; the page size stays
        /// Constants.Pagesize.
        /// </summary>
        void ExecPageChanged(object o)
        {
            int pageIndex = (int)o;

            GetReceivablesModel
                (new PageUtil() 
                {
                    PageIndex = pageIndex,
                    Pagesize = Constants.Pagesize
                });
        }

        bool CanExecPageChanged(object o)
        {
            return true;
        }

        #endregion

        #region 导出

        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        bool CanExecExport(object o)
        {
            return true;
        }

        void ExecExport(object o)
        {
            ExportData();
        }

        #endregion

        #endregion

        #region 业务逻辑

        /// <summary>
        /// 查询账目数据列表
        /// </summary>
        public void GetReceivablesModel(PageUtil pageUtil)
        {
            // Set before the load starts; clearing it is left to the second delegate of LoadData,
            // since the early return on a bad date range only leaves the first delegate.
            IsBusy = true;

            new AsyncLoadData().LoadData(() =>
            {
                // A fresh filter on every call, so no condition from an earlier query carries
                // over.
                _thUnitAccout = new THUnitAccount();

                _thUnitAccout.CustomType = (short)1;

                // GetUser is called twice and cast to THUser each time; a user without a HotelCode
                // leaves HotelCode unset instead of setting an empty string.
                if (!string.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode)) { _thUnitAccout.HotelCode = ((THUser)Common.User.GetUser()).HotelCode; }

                #region 时间条件判断

                DateTime? begin = BeginDate != null ? BeginDate : (DateTime?)null;
                // Moves the upper bound to the start of the day after the picked end date, so the
                // chosen day is inside the range.
                DateTime? end = EndDate != null ? Convert.ToDateTime(EndDate).AddDays(1) : (DateTime?)null;

                // Compared after the shift: begin 5th with end 5th gives end 6th, which passes;
                // begin 5th with end 4th gives end 5th <= 5th, so the message is shown and the
                // query is skipped.
                if (begin != null && end != null && end <= begin)
                {
                    ShowMessage.Invoke(this, new Common.Event.EventHandlerArgs { Message = "消费结束时间不能小于开始时间" });
                    return;
                }

                // If either date is set, both are copied as they are, so one of them may be null;
                // the quick pick is used only when both are empty.
                if (begin != null || end != null)
                {
                    _thUnitAccout.TimeBegin = begin;
                    _thUnitAccout.TimeEnd = end;
                }
                else
                {
                    switch (SelectedCostDate)
                    {
                        // "全部" sets no time bounds at all.
                        case "全部":
                            break;
                        case "昨天":
                            _thUnitAccout.TimeBegin = DateTime.Now.Date.AddDays(-1);
                            _thUnitAccout.TimeEnd = DateTime.Now.Date;
                            break;
                        case "今日":
                            _thUnitAccout.TimeBegin = DateTime.Now.Date;
                            _thUnitAccout.TimeEnd = DateTime.Now.Date.AddDays(1);
                            break;
                        // Weeks start on Sunday because DayOfWeek.Sunday is 0. On a Wednesday (3),
                        // the range runs from 10 days ago, last week's Sunday, to 3 days ago, this
                        // week's Sunday.
                        case "上周":
                            _thUnitAccout.TimeBegin = DateTime.Now.Date.AddDays(-7 - (int)DateTime.Now.DayOfWeek);
                            _thUnitAccout.TimeEnd = DateTime.Now.Date.AddDays(0 - (int)DateTime.Now.DayOfWeek);
                            break;
                        case "本周":
                            // On a Wednesday this gives the Sunday 3 days ago through the Sunday 4
                            // days ahead, covering the whole current week, future days included.
                            _thUnitAccout.TimeBegin = DateTime.Now.Date.AddDays(0 - (int)DateTime.Now.DayOfWeek);
                            _thUnitAccout.TimeEnd = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek);
                            break;
                        case "上月":
                            // The first day of the month is built by formatting with "yyyy-MM-01"
                            // and parsing back. On 15 March the range is 1 February up to 1 March.
                            _thUnitAccout.TimeBegin = Convert.ToDateTime(DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01"));
                            _thUnitAccout.TimeEnd = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01")); ;
                            break;
                        case "本月":
                            // From the first of this month up to tomorrow's midnight, so today is
                            // included.
                            _thUnitAccout.TimeBegin = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                            _thUnitAccout.TimeEnd = DateTime.Now.Date.AddDays(1);
                            break;
                    }
                }

                #endregion

                #region 收款类型判断

                // The two selections combine into the ReceivablesType and PaymentType strings sent
                // to the server, and each branch maps them differently.
                switch (SelectedReceivablesType)
                {
                    case "全部":
                        // Under "全部", "现金", "银行卡" and "支票" put the same label in both fields. The
                        // other methods set only PaymentType, leaving ReceivablesType at whatever
                        // a new THUnitAccount holds.
                        switch (SelectedPaymentType)
                        {
                            case "全部":
                                _thUnitAccout.ReceivablesType = "全部";
                                _thUnitAccout.PaymentType = "全部";
                                break;
                            case "现金":
                                _thUnitAccout.ReceivablesType = "现金";
                                _thUnitAccout.PaymentType = "现金";
                                break;
                            case "银行卡":
                                _thUnitAccout.ReceivablesType = "银行卡";
                                _thUnitAccout.PaymentType = "银行卡";
                                break;
                            case "会员卡":
                                _thUnitAccout.PaymentType = "会员卡";
                                break;
                            case "支票":
                                _thUnitAccout.ReceivablesType = "支票";
                                _thUnitAccout.PaymentType = "支票";
                                break;
                            case "预收款":
                                _thUnitAccout.PaymentType = "预收款";
                                break;
                            case "佣金":
                                _thUnitAccout.PaymentType = "佣金";
                                break;
                            case "微信":
                                _thUnitAccout.PaymentType = "微信";
                                break;
                            case "支付宝":
                                _thUnitAccout.PaymentType = "支付宝";
                                break;
                            case "自定义":
                                _thUnitAccout.PaymentType = "自定义";
                                break;
                        }
                        break;

                    case "结算":
                        // Under "结算", "全部", "现金", "银行卡" and "支票" get a "结算" prefix, such as
                        // "结算现金". The remaining methods pass their plain label, the same as under
                        // "全部". ReceivablesType is never set here.
                        switch (SelectedPaymentType)
                        {
                            case "全部":
                                _thUnitAccout.PaymentType = "结算全部";
                                break;
                            case "现金":
                                _thUnitAccout.PaymentType = "结算现金";
                                break;
                            case "银行卡":
                                _thUnitAccout.PaymentType = "结算银行卡";
                                break;
                            case "支票":
                                _thUnitAccout.PaymentType = "结算支票";
                                break;
                            case "会员卡":
                                _thUnitAccout.PaymentType = "会员卡";
                                break;
                            case "预收款":
                                _thUnitAccout.PaymentType = "预收款";
                                break;
                            case "佣金":
                                _thUnitAccout.PaymentType = "佣金";
                                break;
                            case "微信":
                                _thUnitAccout.PaymentType = "微信";
                                break;
                            case "支付宝":
                                _thUnitAccout.PaymentType = "支付宝";
                                break;
                            case "自定义":
                                _thUnitAccout.PaymentType = "自定义";
                                break;
                        }
                        break;

                    case "预收款":

                        // Under "预收款", PaymentType is always "预收款全部" and the method moves into
                        // ReceivablesType. For example, "微信" gives ReceivablesType "微信" and
                        // PaymentType "预收款全部".
                        switch (SelectedPaymentType)
                        {
                            case "全部":
                                _thUnitAccout.ReceivablesType = "全部";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                            case "现金":
                                _thUnitAccout.ReceivablesType = "现金";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                            case "银行卡":
                                _thUnitAccout.ReceivablesType = "银行卡";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                            case "支票":
                                _thUnitAccout.ReceivablesType = "支票";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                            case "支付宝":
                                _thUnitAccout.ReceivablesType = "支付宝";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                            case "微信":
                                _thUnitAccout.ReceivablesType = "微信";
                                _thUnitAccout.PaymentType = "预收款全部";
                                break;
                        }

                        break;
                }
                #endregion

                // Filters by the intermediary's MediCode, or leaves CustomAcc null when none is
                // selected.
                _thUnitAccout.CustomAcc = BillIntermediaryCondition == null ? null : BillIntermediaryCondition.MediCode;

                // Assigning through the property raises "ReceivablesModel", so bound grids and the
                // pager refresh with the new page.
                ReceivablesModel = ServiceConnect.HotelConnect.SearchMediAccountByMediNamePage(_thUnitAccout, pageUtil);
            },
            () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// Looks the code up among the intermediaries loaded in Init by MediCode and returns its
        /// MediName, or an empty string when no entry matches.
        /// </summary>
        string CustomCode2Name(string p)
        {
            TUMedi tumi = BillIntermediaryList.FirstOrDefault(bi => { return bi.MediCode.Equals(p); });

            if (tumi != null)
            { return tumi.MediName; }

            return string.Empty;
        }

        #region 导出

        private void ExportData()
        {
            // SetSavePath takes the default file name for the export. Nothing is fetched or
            // written unless it returns true.
            ExportToExcelByNPOI<THUnitAccount, List<THUnitAccount>> exporterExcel = new ExportToExcelByNPOI<THUnitAccount, List<THUnitAccount>>();
            if (exporterExcel.SetSavePath("中介收款查询"))
            {
                // The data source, the column map and the value converter are all set before
                // GenerateExcel is called.
                exporterExcel.dataToExport = this.CreateExportDataSoure();
                exporterExcel.customExportData = this.CreateDic();
                exporterExcel.GenerateExcel(DataTransformFunc);
            }

        }

        /// <summary>
        /// Converter called by the exporter with a column name and its value. Only
        /// "_uMedRakeBack._is_settle" is rewritten; every other value is passed through unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object rt = null;

            if (name == "_uMedRakeBack._is_settle")
            {
                // The value must be a boxed short; unboxing any other type throws
                // InvalidCastException. 1 becomes "已审核" and every other number becomes "未审核".
                if ((short)value == 1)
                {
                    rt = "已审核";
                }
                else
                {
                    rt = "未审核";
                }
            }
            else
            {
                rt = value;
            }


            return rt;
        }

        /// <summary>
        /// Maps THUnitAccount member names to Excel column headers. BusinessDetail appears twice,
        /// once plainly and once with an "@" prefix, under two different headers. Dictionary.Add
        /// throws on a duplicate key, so every key here must stay distinct.
        /// </summary>
        private Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> ed = new Dictionary<string, string>();
            ed.Add("Time", "收款时间");
            ed.Add("Source", "中介名称");
            ed.Add("BusinessDetail", "收款类型");
            ed.Add("@BusinessDetail", "支付方式");
            ed.Add("Money", "金额");
            ed.Add("Remark", "备注");
            ed.Add("Creater", "操作员");

            return ed;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        private List<THUnitAccount> CreateExportDataSoure()
        {
            // Reuses the filter kept from the latest GetReceivablesModel call but passes null
            // instead of a PageUtil, then copies the result's List into a new List for the
            // exporter.
            return ServiceConnect.HotelConnect.SearchMediAccountByMediNamePage(_thUnitAccout, null).List.ToList();
        }
        #endregion
        #endregion

    }
}
