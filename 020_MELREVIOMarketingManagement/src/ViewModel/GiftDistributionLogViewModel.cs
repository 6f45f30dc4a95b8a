/*
 * Drives a paged, filterable list of gift delivery log records for the current user's hotel, and
 * exports the same filtered set to Excel. Choosing a time span sets BeginTime and EndTime and
 * immediately runs a query. The Query command runs one with the current fields. CreateQueryModel
 * is the one place where the screen's fields become a search model, so the paged query, the
 * total-amount query and every export page apply the same filters. The filters on gift name, card
 * number, member name and delivery mode only take effect while IsMore is true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System.Threading.Tasks;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class GiftDistributionLogViewModel : BaseViewModel
    {
        /// <summary>
        /// Choices for the time span selector. The SelectedTimeSpan setter matches on positions 0
        /// to 3, so reordering or adding entries changes which date range each entry produces, and
        /// an unmatched value throws.
        /// </summary>
        private static readonly List<string> _timeSpanList = new List<string>
        {
            "今天",
            "本周",
            "本月",
            "自定义"
        };

        /// <summary>
        /// Rows fetched per page during export. It is passed both to ExcelPartial and to
        /// CreateExportDataSoure, so the two agree on page size.
        /// </summary>
        private const int ExportPageSize = 1000;

        private static readonly List<string> _deliveryModeList = new List<string>
        {
            "全部",
            "充值赠送",
            "积分兑换"
        };

        private DateTime _beginTime;
        private string _cardNo;
        private DateTime _endTime;
        private RelayCommand _exportCommand;
        private string _giftName;
        private bool _isMore;
        private string _memberName;
        private RelayCommand _queryCommand;
        private string _selectedTimeSpan;
        private string _selectedDeliveryMode;
        private bool _showTimePicker;
        private bool _isUIBusy;
        private int _sumNumber;
        private RelayCommand _toggleIsMoreCommand;
        /// <summary>
        /// Last page returned by the query, with its paging details; Source holds that page's rows
        /// for binding.
        /// </summary>
        private DataPage<YMGiftDeliveryLog> _source;
        private ObservableCollection<YMGiftDeliveryLog> _source1;

        public GiftDistributionLogViewModel()
        {
            // Setting the time span runs a query through its setter before SelectedDeliveryMode is
            // set. The order is harmless because the mode is only read while IsMore is true, and
            // IsMore starts false.
            SelectedTimeSpan = _timeSpanList.FirstOrDefault();
            SelectedDeliveryMode = _deliveryModeList.FirstOrDefault();
        }

        public DataPage<YMGiftDeliveryLog> Page
        {
            get { return _source; }
            set
            {
                _source = value;
                RaisePropertyChanged("Page");
            }
        }

        public ObservableCollection<YMGiftDeliveryLog> Source
        {
            get { return _source1; }
            set
            {
                _source1 = value;
                RaisePropertyChanged("Source");
            }
        }

        public DateTime BeginTime
        {
            get { return _beginTime; }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// When false, CreateQueryModel ignores gift name, card number, member name and delivery
        /// mode even if they hold values.
        /// </summary>
        public bool IsMore
        {
            get { return _isMore; }
            set
            {
                _isMore = value;
                RaisePropertyChanged("IsMore");
            }
        }

        public RelayCommand ExportCommand
        {
            get { return _exportCommand ?? (_exportCommand = new RelayCommand(ExportFunc)); }
        }

        public string GiftName
        {
            get { return _giftName; }
            set
            {
                _giftName = value;
                RaisePropertyChanged("GiftName");
            }
        }

        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                _cardNo = value;
                RaisePropertyChanged("CardNo");
            }
        }

        public string MemberName
        {
            get { return _memberName; }
            set
            {
                _memberName = value;
                RaisePropertyChanged("MemberName");
            }
        }

        public bool IsUIBusy
        {
            get { return _isUIBusy; }
            set
            {
                _isUIBusy = value;
                RaisePropertyChanged("IsUIBusy");
            }
        }

        /// <summary>
        /// Holds the result of a separate total-amount query for the same filters, not a count of
        /// the rows on the current page.
        /// </summary>
        public int SumNumber
        {
            get { return _sumNumber; }
            set
            {
                _sumNumber = value;
                RaisePropertyChanged("SumNumber");
            }
        }

        public RelayCommand QueryCommand
        {
            get { return _queryCommand ?? (_queryCommand = new RelayCommand(QueryFunc)); }
        }

        public RelayCommand ToggleIsMoreCommand
        {
            get { return _toggleIsMoreCommand ?? (_toggleIsMoreCommand = new RelayCommand(ExecuteToggleIsMoreCommand)); }
        }

        public List<string> TimeSpanList
        {
            get { return _timeSpanList; }
        }

        public List<string> DeliveryModeList
        {
            get { return _deliveryModeList; }
        }

        public string SelectedTimeSpan
        {
            get { return _selectedTimeSpan; }
            set
            {
                _selectedTimeSpan = value;
                RaisePropertyChanged("SelectedTimeSpan");

                // Same-day range: both bounds are today's midnight. CreateQueryModel extends the
                // end by one day so the whole day is covered.
                if (value == _timeSpanList.ElementAt(0))
                {
                    ShowTimePicker = false;
                    BeginTime = DateTime.Now.Date;
                    EndTime = DateTime.Now.Date;
                }

                else if (value == _timeSpanList.ElementAt(1))
                {
                    ShowTimePicker = false;
                    // Weeks run Monday to Sunday. DayOfWeek counts Sunday as 0, so Sunday is
                    // handled apart: going back 7 days and forward 1 lands on the Monday six days
                    // earlier, and EndTime becomes today.
                    if(DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                    {
                        BeginTime = DateTime.Now.Date.AddDays(-7D).AddDays(1D);
                    }
                    else
                    {
                        // Example: on a Wednesday (value 3) this goes back 3 days to Sunday and
                        // forward 1 to Monday; EndTime then becomes the following Sunday.
                        BeginTime = DateTime.Now.Date.AddDays((-1)*((Int32)DateTime.Now.DayOfWeek)).AddDays(1D);
                    }
                    
                    EndTime = BeginTime.AddDays(6D);
                }

                else if (value == _timeSpanList.ElementAt(2))
                {
                    ShowTimePicker = false;
                    // Formatting today as the first of its month and parsing it back gives
                    // midnight on day 1. On the 17th, the range runs from the 1st to today.
                    BeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    EndTime = DateTime.Now.Date;
                }

                else if (value == _timeSpanList.ElementAt(3))
                {
                    // A custom range shows the date pickers and starts both bounds at today. Later
                    // picker changes do not query until the Query command runs.
                    ShowTimePicker = true;
                    BeginTime = DateTime.Now.Date;
                    EndTime = DateTime.Now.Date;
                }
                else
                {
                    // Any value outside TimeSpanList is rejected here, after the field has already
                    // been stored and change-notified.
                    throw new ArgumentException("SelectedTimeSpan");
                }

                // Every time span choice, including the one made in the constructor, starts a
                // query from page 1.
                QueryFunc();
            }
        }

        public string SelectedDeliveryMode
        {
            get { return _selectedDeliveryMode; }
            set
            {
                _selectedDeliveryMode = value;
                RaisePropertyChanged("SelectedDeliveryMode");
            }
        }

        public bool ShowTimePicker
        {
            get { return _showTimePicker; }
            set
            {
                _showTimePicker = value;
                RaisePropertyChanged("ShowTimePicker");
            }
        }
        
        private void ExportFunc()
        {
            // ExcelPartial receives the sheet title, the property-to-header map, a per-page data
            // source, a per-cell transform and a callback that tells the user the export runs in
            // the background. It also gets the same page size that CreateExportDataSoure uses.
            ExportToExcel.ExcelPartial<YMGiftDeliveryLog, List<YMGiftDeliveryLog>>(
                "礼品发放日志", 
                CreateDic(),
                CreateExportDataSoure,
                DataTransformFunc,
                () => { NotificationShow.ShowInformationBox("正在后台导出中，请稍后"); },
                null,
                ExportPageSize,
                10000
                );
        }

        private void QueryFunc()
        {
            // Always restarts at page 1 and does not wait for the returned task.
            Fresh(1);
        }

        /// <summary>
        /// Loads the given page for the current filters on a background task and returns that task,
        /// so a caller can wait on it.
        /// </summary>
        public Task Fresh(int pageIndex)
        {
            return Task.Factory.StartNew(() =>
            {
                try
                {
                    // IsUIBusy stays true across both service calls and is cleared in finally,
                    // even when one of them throws.
                    IsUIBusy = true;
                    var model = CreateQueryModel();
                    // The PageIndex set here replaces the constructor argument. Page size comes
                    // from MarketingConstants, not from the export's ExportPageSize.
                    var data = MarketingConnect.SearchYMGiftDeliveryLogForPage(model, new PageUtil(1)
                    {
                        PageIndex = pageIndex,
                        Pagesize = MarketingConstants.PageSize
                    });
                    Page = data;
                    Source = data.List;

                    // A second call with the same model gives the total over all matching records,
                    // not just this page.
                    SumNumber = MarketingConnect.SearchYMGiftDeliveryLogTotalAmount(model);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    IsUIBusy = false;
                }
            });
        }

        private YMGiftDeliveryLog CreateQueryModel()
        {
            // EndTime moves forward one day so records from any time on the selected end day fall
            // before the upper bound. For example, a range ending on the 17th is sent as ending at
            // midnight starting the 18th.
            var data = new YMGiftDeliveryLog
            {
                BeginTime = BeginTime,
                EndTime = EndTime.AddDays(1D),
                HotelCode = StockUsers.GetStockUser().HotelCode
            };
            if (IsMore)
            {
                data.GiftName = GiftName;
                data.CardNo = CardNo;
                data.MemberName = MemberName;
                // Position 0 of DeliveryModeList stands for all modes, so DeliveryMode stays unset
                // and does not filter.
                if (SelectedDeliveryMode != DeliveryModeList[0])
                {
                    data.DeliveryMode = SelectedDeliveryMode;
                }

            }

            return data;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are property names of YMGiftDeliveryLog and values are the column headers for
            // the sheet.
            return new Dictionary<string, string>
            {
                {"BatchNo", "批次号"},
                {"GiftName", "礼品名称"},
                {"DeliveryMode", "发放方式"},
                {"GiftValueDecimal", "价值"},
                {"Amount", "发放数量"},
                {"CardNo", "卡号"},
                {"MemberName", "会员姓名"},
                {"Points", "所需积分"},
                {"CreateTime", "发放时间"},
                {"CreatorName", "操作人"}
            };
        }

        private object DataTransformFunc(string name, object value)
        {
            // Passes every value through unchanged.
            object result = null;

            result = value;

            return result;
        }

        /// <summary>
        /// Builds the query model anew on each call, so each page uses the filter fields as they
        /// stand when that page is fetched.
        /// </summary>
        private List<YMGiftDeliveryLog> CreateExportDataSoure(int pageIndex)
        {
            // Each call asks for one page of the filtered set, sized as passed to ExcelPartial.
            var data = MarketingConnect.SearchYMGiftDeliveryLogForPage(CreateQueryModel(), new PageUtil(1)
            {
                PageIndex = pageIndex,
                Pagesize = ExportPageSize
            });

            // ToList builds a new List from the page's rows, which is the collection type
            // ExcelPartial is declared with.
            return data.List.ToList();
        }

        private void ExecuteToggleIsMoreCommand()
        {
            // Flipping IsMore shows or hides the extra filters but does not rerun the query.
            IsMore = !IsMore;
        }
    }
}
