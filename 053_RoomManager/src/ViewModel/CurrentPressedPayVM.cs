/*
 * Lists current orders whose balance is negative or at or below a hotel-configured threshold,
 * filtered by guest name, mobile and room number. The user can export the list or open the
 * accounts window of a selected order. Search asks the service for the hotel's current order
 * states. ListStateConverter then tags each row, keeps only the rows for the chosen state and
 * recomputes the team, union and single counters. The command properties call into these methods,
 * and export writes whatever ItemsSourceList holds at that moment, so it reflects the last filter
 * applied.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.Event;
using Common.ShowWindow;
using Common.ViewModelBase;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Client.Services;
using Model.UserModels;
using System.Collections;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;
using System.Collections.Generic;
using Model;
using Reception.AccountsProcessView;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using System.Windows;
using MELREVIO.Shared.UserCommon;
using Common;
using Telerik.Windows.Controls;

namespace RoomManager.ViewModel
{
    public class CurrentPressedPayVM : BaseViewModel
    {
        /// <summary>
        /// Counts skipped searches. The first Search call, made by the constructor, only increments
        /// this and returns, so no query runs until Search is called a second time.
        /// </summary>
        public int exeCount = 0;
        #region  属性变更通知
        private bool _IsShowMore = true;
        public bool IsShowMore
        {
            get { return _IsShowMore; }
            set
            {
                _IsShowMore = value;
                RaisePropertyChanged("IsShowMore");
            }
        }

        private string _IsRemark = "更多<<";
        public string IsRemark
        {
            get { return _IsRemark; }
            set
            {
                _IsRemark = value;
                RaisePropertyChanged("IsRemark");
            }
        }

        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
                RaisePropertyChanged("Mobile");
            }
        }

        private string _DestinePerson;
        public string DestinePerson
        {
            get { return _DestinePerson; }
            set
            {
                _DestinePerson = value;
                RaisePropertyChanged("DestinePerson");
            }
        }

        private string _Roomno;
        public string Roomno
        {
            get { return _Roomno; }
            set
            {
                _Roomno = value;
                RaisePropertyChanged("Roomno");
            }
        }

        private ObservableCollection<CurrentOrderState> _ItemsSourceList;
        public ObservableCollection<CurrentOrderState> ItemsSourceList
        {
            // Never returns null: a null backing field is replaced with a new empty collection on
            // read.
            get { return _ItemsSourceList ?? (_ItemsSourceList = new ObservableCollection<CurrentOrderState>()); }
            set
            {
                _ItemsSourceList = value;
                RaisePropertyChanged("ItemsSourceList");
            }
        }

        private CurrentOrderState _SelectedItem;
        public CurrentOrderState SelectedItem
        {
            // Falls back to an empty CurrentOrderState when nothing is selected, so
            // GetInAccViewComm then searches with that empty object's OrderNo.
            get { return _SelectedItem ?? (_SelectedItem = new CurrentOrderState()); }
            set
            {
                _SelectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        private ObservableCollection<SmsCheckState> _StateList;
        public ObservableCollection<SmsCheckState> StateList
        {
            get { return _StateList ?? (_StateList = new ObservableCollection<SmsCheckState>()); }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }

        private SmsCheckState _SelectedState;
        public SmsCheckState SelectedState
        {
            get { return _SelectedState ?? (_SelectedState = new SmsCheckState()); }
            set
            {
                _SelectedState = value;
                RaisePropertyChanged("SelectedState");
            }
        }
        private string _TotalRecord = "0";
        public string TotalRecord
        {
            get { return _TotalRecord; }
            set
            {
                _TotalRecord = value;
                RaisePropertyChanged("TotalRecord");
            }
        }
        private string _TeamNum = "0";
        public string TeamNum
        {
            get { return _TeamNum; }
            set
            {
                _TeamNum = value;
                RaisePropertyChanged("TeamNum");
            }
        }
        private string _unionNum = "0";
        public string UnionNum
        {
            get { return _unionNum; }
            set
            {
                _unionNum = value;
                RaisePropertyChanged("UnionNum");
            }
        }
        private string _singleNum = "0";
        public string SingleNum
        {
            get { return _singleNum; }
            set
            {
                _singleNum = value;
                RaisePropertyChanged("SingleNum");
            }
        }
        #endregion

        public CurrentPressedPayVM()
        {
            Init();
            Search();
        }
        #region 方法
        public void Init()
        {
            // Three filter choices, with "全部" left without a Code. ListStateConverter matches on
            // the State text, not the Code, so the texts here and there must stay identical.
            StateList.Clear();
            StateList.Add(new SmsCheckState
            {
                State = "全部"
            });
            StateList.Add(new SmsCheckState()
            {
                State = "催押",
                Code = 1
            });
            StateList.Add(new SmsCheckState()
            {
                State = "欠款",
                Code = 0
            });
            // The default filter is the entry with Code 0, the same value ListStateConverter gives
            // rows with a negative balance.
            SelectedState = StateList.Where(cc => cc.State == "欠款").First();

        }

        public void Search()
        {
            IsBusy = true;
            Common.AsyncLoadData h = new AsyncLoadData();
            h.LoadData(() =>
            {
                try
                {
                    // The skip happens inside the load delegate, so the completion callback still
                    // clears IsBusy.
                    if (exeCount < 1)
                    {
                        exeCount++;
                        return;
                    }
                    // Clear runs on the UI thread because the old list may still be bound, and the
                    // assignment below replaces it anyway.
                    Application.Current.Dispatcher.Invoke(new Action(() => ItemsSourceList.Clear()));
                    // The filter carries the logged-in hotel's code plus the three search fields
                    // as typed; EmptyCommand resets those fields to null.
                    CurrentOrderState _csModel = new CurrentOrderState()
                    {
                        HotelCode = User.GetHotel().HotelCode,
                        Name = DestinePerson,
                        Mobile = Mobile,
                        RoomNo = Roomno
                    };
                    // The raw result is assigned first and then replaced by the filtered list, so
                    // the setter raises change notification twice per search.
                    ItemsSourceList = ServiceConnect.UserConnect.SelectCurrentOrderState1(_csModel);
                    ListStateConverter();
                }
                catch (Exception)
                {
                    throw;
                }

            }, () =>
            {
                IsBusy = false;
            });
        }
        public void ListStateConverter()
        {
            // The threshold comes from the first hotel constant with code QJ-CY. First throws if
            // the hotel has none, and FirstValue must convert to decimal.
            var tetsdd = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { HotelCode = User.GetHotel().HotelCode, Code = "QJ-CY" });
            var money = tetsdd.First().FirstValue;
            ObservableCollection<CurrentOrderState> qList = new ObservableCollection<CurrentOrderState>();
            ObservableCollection<CurrentOrderState> cList = new ObservableCollection<CurrentOrderState>();
            ItemsSourceList.ToList().ForEach(cc =>
            {
                // State is written onto the row objects themselves. Worked example with a
                // threshold of 100: Ye -20 gets state 0, Ye 50 gets state 1, and Ye 150 fits
                // neither bucket and is dropped from every view.
                if (cc.Ye < 0)
                {
                    cc.State = 0;
                    qList.Add(cc);
                }
                else if (cc.Ye >= 0 && cc.Ye <= Convert.ToDecimal(money))
                {
                    cc.State = 1;
                    cList.Add(cc);
                }

            });
            if (SelectedState.State == "欠款")
            {
                ItemsSourceList = qList;
            }
            else if (SelectedState.State == "催押")
            {
                ItemsSourceList = cList;
            }
            else if (SelectedState.State == "全部")
            {
                // Rows with state 1 come first, then those with state 0; each row sits in at most
                // one of the two lists.
                ItemsSourceList = (cList.Union(qList)).ToObservableCollection();
            }
            // Counters are taken from the filtered list. A GroupMark other than "1", "2" or empty
            // counts only toward TotalRecord.
            TotalRecord = ItemsSourceList.Count().ToString();
            TeamNum = ItemsSourceList.Where(cc => cc.GroupMark == "2").Count().ToString();
            UnionNum = ItemsSourceList.Where(cc => cc.GroupMark == "1").Count().ToString();
            SingleNum = ItemsSourceList.Where(cc => string.IsNullOrEmpty(cc.GroupMark)).Count().ToString();

        }


        #endregion

        #region EmptyCommand

        public DelegateCommand EmptyCommand
        {
            get
            {
                // A new command object is built on every read of this property.
                return new DelegateCommand(ExecEmptyComm, CanExecEmptyComm);
            }
        }
        private void ExecEmptyComm()
        {
            // Only clears the filter fields; the list keeps its rows until the next search.
            Mobile = null;
            DestinePerson = null;
            Roomno = null;
        }
        private bool CanExecEmptyComm()
        {
            return true;
        }

        #endregion
        #region SearchCommand

        public DelegateCommand SearchCommand
        {
            get
            {
                return new DelegateCommand(ExecSearchComm, CanExecSearchComm);
            }
        }
        private void ExecSearchComm()
        {
            Search();


        }
        private bool CanExecSearchComm()
        {
            return true;
        }

        #endregion

        #region ExportCommand
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private bool CanExecExport(object o)
        {
            return true;
        }


        private void ExecExport(object o)
        {
            ExportData();
        }
        /// <summary>
        /// 导出
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<CurrentOrderState, List<CurrentOrderState>> pageExport =
                new ExportToExcelByNPOI<CurrentOrderState, List<CurrentOrderState>>();
            // Export runs only when SetSavePath returns true.
            if (pageExport.SetSavePath("当前催交"))
            {
                pageExport.dataToExport = CreateExportDataSoure();//当前页面载入的数据
                pageExport.customExportData = CreateDic();       //初始化列名和字段名对应
                pageExport.GenerateExcel(DataTransformFunc);     //运行导出的方法
            }
        }
        /// <summary>
        /// 数据特殊处理器自定义实现
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Identity transform: every value is passed to the sheet unchanged.
            object result = null;

            result = value;
            return result;
        }
        private Dictionary<string, string> CreateDic()
        {
            // Keys must match CurrentOrderState property names, and the values are the column
            // headers.
            Dictionary<string, string> resultDic = new Dictionary<string, string>{
                    {"RoomNo", "房号" },
                    {"TeamFlag", "团体标识" },
                    {"Xf", "总消费" },
                    {"Yj", "有效押金(含收款)" },
                    {"Ye", "有效余额" },
                    {"State", "状态" },
                    {"Name", "姓名" },
                    {"Mobile", "手机" },
            };
            return resultDic;
        }
        /// <summary>
        /// 创建导出数据
        /// </summary>
        /// <returns></returns>
        private List<CurrentOrderState> CreateExportDataSoure()
        {


            Hashtable hasTable = new Hashtable();
            List<CurrentOrderState> resultList =new List<CurrentOrderState>();
            // Returns a copy of whatever ItemsSourceList currently shows, so the export follows
            // the active state filter.
            return ItemsSourceList.ToList();
        }
        #endregion

        #region GetInAccViewComm
        public DelegateCommand<object> GetInAccViewComm
        {
            get
            {
                return new DelegateCommand<object>(ExecGetInComm, CanExecGetInComm);
            }
        }
        private void ExecGetInComm(object o)
        {
            //查找入住订单
            ObservableCollection<MELREVIO.Server.Models.User.TUOrder> io = ServiceConnect.UserConnect.SearchUOrder
              (new MELREVIO.Server.Models.User.TUOrder() { OrderNo = this.SelectedItem.OrderNo }
                );
            // An order whose first match has type "6" opens the credit accounts window. All
            // others, including an empty search result, take the else branch.
            if (io.Count != 0 && io.First().OrderType == "6")
            {
                // Every window here receives only the relation code and order number, plus the
                // fixed argument 1, and opens modally.
                Model.RoomMaxStateModel _maxmodel = new Model.RoomMaxStateModel()
                {
                    _rela_code = this.SelectedItem.RelaCode,
                    _order_no = this.SelectedItem.OrderNo

                };
                RadWindow _accountsview = new CreditInAccountsProcessWindow(_maxmodel, 1);
                _accountsview.ShowDialog();
            }
            else
            {
                Model.RoomMaxStateModel _maxmodel = new Model.RoomMaxStateModel()
                {
                    _rela_code = this.SelectedItem.RelaCode,
                    _order_no = this.SelectedItem.OrderNo

                };
                // The window choice depends on the version type of the user's first hotel, so
                // HHotels must hold at least one entry.
                if (StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType).ZwzqInterFace)
                {
                    RadWindow _accountsview = new AccountsProcessAdvancedWindow(_maxmodel, 1);
                    _accountsview.ShowDialog();
                }
                else
                {
                    RadWindow _accountsview = new AccountsProcessWindow(_maxmodel, 1);
                    _accountsview.ShowDialog();
                }
            }
        }
        private bool CanExecGetInComm(object o)
        {
            return true;
        }

        #endregion
    }
}
