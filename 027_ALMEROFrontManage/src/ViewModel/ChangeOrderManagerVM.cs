/*
 * Backs the change-order list screen. It keeps the search filters (a named date period or a custom
 * range, plus creator and order number), turns them into a query for one page of change orders,
 * and offers commands to add, view and reprint an order. The constructor fills the period choices
 * and loads page 1. Search reloads page 1, while Add reloads the page shown once its dialog
 * closes. Reprint fetches an order's header, dish lines and account lines, builds a print model
 * through AddChangeOrderVM.GetPrintModel and prints on the UI dispatcher. The private helpers
 * format dish rows, grouped payment totals and member details, dividing stored money amounts by
 * 100.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using MELREVIO.Shared.BaseModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.ChangeOrder;
using ALMERO.SvcModel.PageSplit;
using ALMERO.Services.ServiceConnect;
using ALMERO.FrontManage;
using ALMERO.FrontManage.ChangeOrder;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Print.RealPrint;
using MELREVIO.Server.Models;
using ALMERO.SvcModel.Member;

namespace ALMERO.FrontManage.ViewModel
{
    public class ChangeOrderManagerVM : BaseViewModel
    {
        #region 字段与属性
        private ICommand _addCommand;
        private ICommand _searchCommand;
        private ICommand _lookCommand;
        private ICommand _reprintCommand;
        private ObservableCollection<string> _CycleList;
        private string _CycleItem;
        private string _creator;
        private string _orderNo;
        /// <summary>
        /// Both custom-range bounds start at midnight today, so picking the custom period without
        /// editing them searches just today: Refresh turns EndTime into the following midnight.
        /// </summary>
        private DateTime _BeginTime = System.DateTime.Today;
        private DateTime _EndTime = System.DateTime.Today;
        private bool _IsBusy;
        /// <summary>
        /// Set to Collapsed by Init and not changed anywhere else in this class.
        /// </summary>
        private Visibility _IsShowDateTime;
        /// <summary>
        /// The last loaded result page. It is null until the first query stores one, which
        /// AddCommandFunc checks before reading its page index.
        /// </summary>
        private DataPage<ChangeOrderModel> _page;

        public ObservableCollection<string> CycleList
        {
            get { return _CycleList; }
            set
            {
                _CycleList = value;
                RaisePropertyChanged("CycleList");
            }
        }

        public string CycleItem
        {
            get { return _CycleItem; }
            set
            {
                _CycleItem = value;
                RaisePropertyChanged("CycleItem");
            }
        }

        public string Creator
        {
            get { return _creator; }
            set
            {
                _creator = value;
                RaisePropertyChanged("Creator");
            }
        }

        public string OrderNo
        {
            get { return _orderNo; }
            set
            {
                _orderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// Unlike the other setters here, this one raises change notification only when the value
        /// actually changes.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    this.RaisePropertyChanged("IsBusy");
                }
            }
        }

        public Visibility IsShowDateTime
        {
            get { return _IsShowDateTime; }
            set
            {
                _IsShowDateTime = value;
                RaisePropertyChanged("IsShowDateTime");
            }
        }

        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public DataPage<ChangeOrderModel> Page
        {
            get { return _page; }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion

        /// <summary>
        /// Init must run before Refresh, because Refresh reads CycleItem to choose the date range.
        /// </summary>
        public ChangeOrderManagerVM()
        {
            Init();
            Refresh(1);
        }

        void Init()
        {
            // These strings are also the case labels in Refresh. Renaming one here without
            // changing the switch sends that period to the default branch, which sets no date
            // bounds.
            CycleList = new ObservableCollection<string>{ "今天", "昨天", "本周", "上周", "自定义" };
            // Defaults the period to the first entry, today.
            CycleItem = CycleList.First();
            IsShowDateTime = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds a ChangeOrderModel filter from the current period, Creator and OrderNo, queries
        /// the page numbered pageIndex and stores the result in Page. IsBusy is raised here and
        /// cleared by the second delegate handed to AsyncLoadData.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            IsBusy = true;
            AsyncLoadData asyc = new AsyncLoadData();
            asyc.LoadData(() =>
            {
                ChangeOrderModel all = new ChangeOrderModel();
                // Each period becomes a pair of midnights, with EndTime at the midnight after the
                // last day covered.
                switch (CycleItem)
                {
                    case "今天":
                        all.BeginTime = DateTime.Now.Date;
                        all.EndTime = DateTime.Now.AddDays(1).Date;
                        break;
                    case "昨天":
                        all.BeginTime = DateTime.Now.Date.AddDays(-1);
                        all.EndTime = DateTime.Now.Date;
                        break;
                    // Weeks run Monday to Sunday. DayOfWeek is 0 on Sunday, so Sunday needs its
                    // own branch to count as the last day of its week rather than the first.
                    case "本周":
                        if (DateTime.Now.DayOfWeek == 0)
                        {
                            // On a Sunday, today minus 7 plus 1 is the Monday six days earlier.
                            all.BeginTime = DateTime.Now.Date.AddDays(-7).AddDays(1);
                        }
                        else
                        {
                            // On other days, subtracting the weekday number reaches the previous
                            // Sunday and adding 1 gives Monday. On a Wednesday (3) that is today
                            // minus 2.
                            all.BeginTime = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek).AddDays(1);
                        }
                        // EndTime is the following Monday at midnight, seven days after BeginTime.
                        all.EndTime = all.BeginTime.Value.AddDays(7);
                        break;
                    case "上周":
                        // Same Monday calculation as above, shifted back a further seven days. On
                        // a Wednesday, BeginTime is today minus 9.
                        if ((int)DateTime.Now.DayOfWeek == 0)
                        {
                            all.BeginTime = DateTime.Now.Date.AddDays(-7).AddDays(-7).AddDays(1);
                        }
                        else
                        {
                            all.BeginTime = DateTime.Now.Date.AddDays(-7).AddDays(-(int)DateTime.Now.DayOfWeek).AddDays(1);
                        }

                        all.EndTime = all.BeginTime.Value.AddDays(7);
                        break;
                    case "自定义":
                        // A reversed custom range shows a warning and returns from the lambda
                        // before querying, so Page keeps its previous contents.
                        if (EndTime < BeginTime)
                        {
                            NotificationShow.ShowWarningBox("收款结束时间不能小于开始时间");
                            return;
                        }
                        else
                        {
                            all.BeginTime = BeginTime;
                            // Adding a day and truncating makes the whole end date count: an
                            // EndTime on the 5th gives the midnight that starts the 6th.
                            all.EndTime = EndTime.AddDays(1).Date;
                        }
                        break;
                    // Reached only when CycleItem holds a value that none of the cases match. Both
                    // bounds stay null.
                    default:
                        all.BeginTime = null;
                        all.EndTime = null;
                        break;
                }

                all.Creator = Creator;
                all.OrderNo = OrderNo;
                // The page index goes both to the PageUtil constructor and to its PageIndex
                // property. Constants.PageSize fixes the number of rows per page.
                var result = FrontConnect.SearchChangeOrderModelForPage(all, new PageUtil(pageIndex) { PageIndex = pageIndex, Pagesize = Constants.PageSize });
                Page = result;
            }, () => { IsBusy = false; });
        }

        public ICommand AddCommand
        {
            get { return _addCommand ?? (_addCommand = new RelayCommand<ChangeOrderModel>(AddCommandFunc)); }
        }
        /// <summary>
        /// Opens the order editor modally with a null code. ShowDialog blocks until the editor
        /// closes, so the reload that follows runs only after the editor is done.
        /// </summary>
        private void AddCommandFunc(ChangeOrderModel changeModel)
        {
            Window addChangeOrderView = new AddChangeOrderView(null);
            addChangeOrderView.Owner = System.Windows.Application.Current.MainWindow;
            addChangeOrderView.ShowDialog();
            // Reloads the current page, or the first page when none has been loaded yet.
            this.Refresh(Page == null ? 1 : Page.PageUtil.PageIndex);
        }

        public ICommand SearchCommand
        {
            get { return _searchCommand ?? (_searchCommand = new RelayCommand(SearchCommandFunc)); }
        }
        private void SearchCommandFunc()
        {
            this.Refresh(1);
        }

        public ICommand LookCommand
        {
            get { return _lookCommand ?? (_lookCommand = new RelayCommand<ChangeOrderModel>(LookCommandFunc)); }
        }
        /// <summary>
        /// Opens the same editor with the selected order's code. Unlike the add command, this does
        /// not reload the list when the editor closes.
        /// </summary>
        private void LookCommandFunc(ChangeOrderModel orderModel)
        {
            Window addChangeOrderView = new AddChangeOrderView(orderModel.ChangeOrderCode);
            addChangeOrderView.Owner = System.Windows.Application.Current.MainWindow;
            addChangeOrderView.ShowDialog();
        }

        public ICommand ReprintCommand
        {
            get { return _reprintCommand ?? (_reprintCommand = new RelayCommand<ChangeOrderModel>(ReprintCommandFunc)); }
        }
        /// <summary>
        /// Reprints one order. Its header, dish lines and account lines are each fetched by
        /// ChangeOrderCode and combined into a BillAccountsModel before printing.
        /// </summary>
        private void ReprintCommandFunc(ChangeOrderModel orderModel)
        {
            // SingleOrDefault gives null when no header matches and throws if more than one
            // matches.
            var changeModel = FrontConnect.SearchChangeOrderForList(new YUChangeOrder() { ChangeOrderCode = orderModel.ChangeOrderCode }).SingleOrDefault();
            var changeDiseList = FrontConnect.SearchChangeOrderDishForList(new YUChangeOrderDish() { ChangeOrderCode = orderModel.ChangeOrderCode }).ToObservableCollection();
            var accountList = FrontConnect.SearchChangeOrderAccountForList(new YUChangeOrderAccount() { ChangeOrderCode = orderModel.ChangeOrderCode }).ToObservableCollection();
            //开始打印
            ALMERO.SvcModel.Print.RealPrint.BillAccountsModel pringBillModel = AddChangeOrderVM.GetPrintModel(changeModel, accountList, changeDiseList, null);
            // The printer check, the print call and any warning run on the UI thread through
            // Dispatcher.Invoke. Only exceptions raised inside this block are caught, not those
            // from the fetches above.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    // An empty bill-printer setting stops here with a warning, before any print is
                    // attempted.
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetBillPrint()))
                    {
                        NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                        return;
                    }
                    ALMERO.FrontPrint.FrontRealPrint.FrontPrint<BillAccountsModel>(pringBillModel, "BillAccountsRenderer");
                }
                catch (Exception ex)
                {
                    NotificationShow.ShowWarningBox(ex.Message);
                }
            });
        }

        /// <summary>
        /// Turns dish lines into print rows. A combo dish, meaning one with MenuDishDetail entries,
        /// gets the unit 套 and is followed by one row per component. Prices are stored in
        /// hundredths, so a Price of 1200 prints as 12.
        /// </summary>
        private List<PrintDetailsModel> AddPrintDish(ObservableCollection<ChangeOrderDishModel> parmOrderDisheList)
        {
            try
            {
                List<PrintDetailsModel> addItemList = new List<PrintDetailsModel>();
                foreach (var item in parmOrderDisheList)
                {
                    PrintDetailsModel itemModel = new PrintDetailsModel();
                    if (item.MenuDishDetail?.Count > 0)
                    {
                        itemModel.UnitName = "套";
                    }
                    else
                    {
                        itemModel.UnitName = item.DishUnit;
                    }
                    itemModel.DishName = item.DishName;
                    // A null Amount prints as 0. Otherwise the 0.## format drops trailing zeros
                    // and keeps at most two decimals, so 3.00 gives 3 and 2.50 gives 2.5, followed
                    // by / and the unit.
                    string amt = item.Amount == null ? "0" : item.Amount.Value.ToString("0.##");
                    itemModel.Number = amt + "/" + itemModel.UnitName;
                    // Price has no null fallback, so each dish must carry a Price. TotalMoney
                    // falls back to 0.
                    itemModel.Price = ((decimal)item.Price.Value / 100).ToString();
                    itemModel.TotalMoney = item.TotalMoney == null ? "0" : ((decimal)item.TotalMoney.Value / 100).ToString();
                    itemModel.Remark = "";
                    addItemList.Add(itemModel);
                    #region 套餐
                    if (item.MenuDishDetail?.Count > 0)
                    {
                        foreach (var detail in item.MenuDishDetail)
                        {
                            // Component rows are indented by two leading spaces and carry no
                            // TotalMoney or Remark. Their Amount and Price must be set.
                            PrintDetailsModel print = new PrintDetailsModel()
                           {
                               UnitName = detail.DishUnit,
                               DishName = "  " + detail.DishName,
                               Number = detail.Amount.Value.ToString("0.##") + "/" + detail.DishUnit,
                               Price = ((Decimal)detail.Price.Value / 100).ToString(),
                           };
                            addItemList.Add(print);
                        }
                    }
                    #endregion
                }
                return addItemList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Groups account lines by business type and detail and sums each group's Money divided by
        /// 100. Two lines of 1000 and 500 sharing a type and detail give one item reading the type,
        /// then " : 15". An empty list returns an empty list.
        /// </summary>
        private List<CheckOutBusiness> GetCollectionMoneyStr(List<YUChangeOrderAccount> accList)
        {
            var bsbList = new List<CheckOutBusiness>();
            if (accList.Any())
            {
                bsbList = accList.GroupBy(x => new { x.BusinessType, x.BusinessDetail })
                    .Select(x => new CheckOutBusiness()
                    {
                        BusinessItem = x.Key.BusinessType + " : " + x.Sum(l => (Decimal)l.Money.Value / 100).ToString(),//子营业分类,
                        BusinessDetail = x.Key.BusinessDetail//子营业分类明细       
                    }).ToList();
            }
            return bsbList;
        }

        /// <summary>
        /// Returns three newline-separated lines for a member account number: card number,
        /// remaining points and available balance. A blank number gives an empty string. First
        /// throws if the lookup finds no member.
        /// </summary>
        private string GetMemberInfoStr(string memberAccNo)
        {
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(memberAccNo))//代表有会员信息
            {
                //会员信息
                MemberModel memberModel = SysConnect.SearchMemberForList(new MemberModel() { AccNo = memberAccNo }).First();
                str.Append("会员卡号：" + memberModel.CardNo + "\n");
                str.Append("剩余积分：" + memberModel.RemainPoint + "\n");
                str.Append("可用余额：" + memberModel.Overage);
            }
            return str.ToString();
        }
    }
}
