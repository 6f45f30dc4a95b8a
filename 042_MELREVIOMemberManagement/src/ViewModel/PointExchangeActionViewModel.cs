/*
 * Backs a window where a member exchanges loyalty points for gift items. The constructor starts
 * Init on a background task. Init looks up the member's type, copies the member's details into
 * bindable properties and loads the items whose point cost fits the remaining balance. AddCommand
 * moves checked items into SelectedItems, and RemoveCommand and the amount lost-focus handler
 * change those lines, while AllNeedPoint tracks their total cost. SaveCommand validates, sends the
 * exchange to the service, closes the window and then prints a receipt in the background, with a
 * layout chosen from the current user's business source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ALMERO.Common;
using ALMERO.SvcModel.Marketing;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.Helper;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using formWin = System.Windows.Forms;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    internal class PointExchangeActionViewModel : BaseViewModel
    {
        /// <summary>
        /// Stored as given; the constructor checks only member for null.
        /// </summary>
        private readonly Window _hostWindow;
        private ObservableCollection<PointExchangeItem> _itemsSource;
        private ObservableCollection<PointExchangeItem> _selectedItems;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        private RelayCommand _addCommand;
        private RelayCommand<PointExchangeItem> _removeCommand;
        private string _cardNumber;
        private string _memberType;
        private string _memberName;
        private int _point;
        /// <summary>
        /// Running total of Amount times NeedPoint over SelectedItems. AddFunc and RemoveFunc
        /// change it step by step, while CountAllNeedPoint rebuilds it from every line.
        /// </summary>
        private int _allNeedPoint;

        public PointExchangeActionViewModel(ALMERO.SvcModel.Member.MemberModel member, Window host)
        {
            if (member == null)
            {
                throw new ArgumentNullException("member");
            }
            _hostWindow = host;
            // Init is not awaited, so the properties fill in after the constructor returns. The
            // continuation runs only when Init faults and rethrows the exception on the UI
            // dispatcher, so it surfaces there instead of staying on the background task.
            TaskHelper.FireAndForget(Init(member).ContinueWith(tk =>
            {
                if (tk.Exception != null)
                {
                    DispatcherHelper.Invoke(Application.Current.Dispatcher, () => { throw tk.Exception; });
                }
            }, TaskContinuationOptions.OnlyOnFaulted));

        }
        
        private Task Init(ALMERO.SvcModel.Member.MemberModel member)
        {
            return Task.Factory.StartNew(() =>
            {
                // SingleOrDefault gives null when no type matches, and that case is turned into an
                // exception here; more than one match makes SingleOrDefault itself throw.
                var memberType = MemberConnect.SearchMemberType(new ALMERO.SvcModel.Member.MemberTypeModel {TypeCode = member.MemberType}).SingleOrDefault();
                if (memberType == null)
                {
                    throw new ArgumentNullException("memberType");
                }
                this.AccNo = member.AccNo;
                this.MemberID = (long)member.Id;
                CardNumber = member.CardNo;
                MemberName = member.Name;
                MemberType = memberType.TypeName;
                // A null remaining balance counts as zero, which also filters out every item with
                // a positive cost below.
                Point = member.RemainPoint ?? 0;
                this.MemberTel = member.Tel;
                var tmpResult = MemberConnect.SearchPointExchangeItemForList(new PointExchangeItem
                    {
                        MemberID = this.MemberID,
                        ExecuteTime = DateTime.Now,
                        HotelCode = StockUsers.GetStockUser().HotelCode,
                        SiteCode = StockUsers.GetStockUser().SiteCode,
                    });
                // Only items the member can afford one at a time are offered; for example, with
                // Point 500 an item needing 600 is dropped. Items with a null NeedPoint are
                // dropped too, because a lifted comparison with null is false.
                var result = tmpResult.Where(x => x.NeedPoint <= this.Point);
                ItemsSource = new ObservableCollection<PointExchangeItem>(result);
                // Starts empty so that the add, remove and total methods have a list to work on.
                SelectedItems = new ObservableCollection<PointExchangeItem>();
            });
        }

        /// <summary>
        /// Set to true only after the service reports success; nothing here resets it.
        /// </summary>
        public bool HasResult { get; set; }

        public string AccNo { get; set; }

        public long MemberID { get; set; }

        public string MemberTel { get; set; }

        public string CardNumber
        {
            get { return _cardNumber; }
            set
            {
                _cardNumber = value;
                RaisePropertyChanged("CardNumber");
            }

        }


        public string MemberType
        {
            get { return _memberType; }
            set
            {
                _memberType = value;
                RaisePropertyChanged("MemberType");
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


        public int Point
        {
            get { return _point; }
            set
            {
                _point = value;
                RaisePropertyChanged("Point");
            }
        }


        public ObservableCollection<PointExchangeItem> ItemsSource
        {
            get
            {
                return _itemsSource;
            }
            set
            {
                _itemsSource = value;
                RaisePropertyChanged("ItemsSource");
            }
        }

        public ObservableCollection<PointExchangeItem> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            set
            {
                _selectedItems = value;
                RaisePropertyChanged("SelectedItems");
            }
        }


        public int AllNeedPoint
        {
            get { return _allNeedPoint; }
            set
            {
                _allNeedPoint = value;
                RaisePropertyChanged("AllNeedPoint");
            }
        }

        public RelayCommand SaveCommand
        {
            get
            {
                // Created on first read and cached, so bindings get the same command instance each
                // time.
                return _saveCommand ??
                       (_saveCommand = new RelayCommand(SaveFunc));
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                return _cancelCommand ??
                       (_cancelCommand = new RelayCommand(CloseFunc));
            }
        }

        public RelayCommand AddCommand
        {
            get
            {
                return _addCommand ??
                       (_addCommand = new RelayCommand(AddFunc));
            }
        }

        public RelayCommand<PointExchangeItem> RemoveCommand
        {
            get
            {
                return _removeCommand ??
                       (_removeCommand = new RelayCommand<PointExchangeItem>(RemoveFunc));
            }
        }
        /// <summary>
        /// Nothing is sent unless Validate passes, and AllNeedPoint is sent as the points to
        /// deduct, so it is recomputed from the lines first.
        /// </summary>
        private void SaveFunc()
        {
            this.AllNeedPoint = CountAllNeedPoint();
            if (Validate())
            {
                var action = new PointExchangeActionModel
                {
                    Items = SelectedItems.ToList(),
                    MemberID = this.MemberID,
                    AccNo = this.AccNo,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    SiteCode = StockUsers.GetStockUser().SiteCode,
                    Operator = StockUsers.GetStockUser().UserId,
                    BusinessSource = StockUsers.GetStockUser().BusinessSource.Value,
                    CardNo = CardNumber,
                    MemberName = MemberName,
                    MemberTel = MemberTel,
                    ExchangePoint = AllNeedPoint
                };
                // HasResult is set and the window closes only when the service returns
                // Constants.SUCCESS. Printing then runs after the close, using the same action
                // object as its data.
                if (MemberConnect.SavePointExchangeAction(action) == Constants.SUCCESS)
                {
                    HasResult = true;
                    NotificationShow.ShowSuccessBox("兑换成功");
                    CloseFunc();

                    // Print is not awaited; the exchange already counts as saved whatever happens
                    // while printing.
                    TaskHelper.FireAndForget(Print(action));
                }
                else
                {
                    NotificationShow.ShowSuccessBox("兑换失败");
                }
            }
        }

        private void CloseFunc()
        {
            // Marshalled to the UI dispatcher because Window.Close must run on the window's
            // thread, and this can be reached from a background print or save path.
            DispatcherHelper.Invoke(Application.Current.Dispatcher, () => _hostWindow.Close());
        }

        private void AddFunc()
        {
            if (SelectedItems == null)
            {
                SelectedItems = new ObservableCollection<PointExchangeItem>();
            }
            // Picks items ticked in ItemsSource whose ItemCode is not already in SelectedItems, so
            // pressing Add twice does not duplicate a line.
            var tmpResult = ItemsSource.Value<ObservableCollection<PointExchangeItem>,IEnumerable<PointExchangeItem>>(x =>x.Where(v=>v.IsChecked==true).Where(u=>SelectedItems.All(v=>v.ItemCode!=u.ItemCode)), null);

            foreach (var item in tmpResult)
            {
                // Each new line starts at amount 1, so it adds exactly its NeedPoint to the total;
                // for example, adding items costing 100 and 250 raises AllNeedPoint by 350.
                item.Amount = 1;
                SelectedItems.Add(item);
                AllNeedPoint += item.NeedPoint ?? 0;
            }
        }

        private void RemoveFunc(PointExchangeItem item)
        {
            SelectedItems.Remove(item);
            // Subtracts the line's full cost at its current Amount; for example, NeedPoint 100
            // with Amount 3 lowers the total by 300.
            AllNeedPoint -= (item.NeedPoint??0) * item.Amount;
        }

        public RelayCommand<PointExchangeItem> AmountLostFocusCommand
        {
            get
            {
                // Unlike the other commands, this one is built anew on every read.
                return new RelayCommand<PointExchangeItem>(AmountLostFocusCommandMethod);
            }
        }

        /// <summary>
        /// Runs when an amount field loses focus. An amount above a known StockNum is clamped down
        /// to it, and then the total is rebuilt from every line so that edited amounts are counted.
        /// A null item skips the clamp but still recomputes.
        /// </summary>
        public void AmountLostFocusCommandMethod(PointExchangeItem tempPointExchange)
        {
            if (tempPointExchange != null)
            {
                if (tempPointExchange.StockNum != null && tempPointExchange.StockNum < tempPointExchange.Amount)
                {
                    NotificationShow.ShowWarningBox("兑换数量不能大于剩余数量");
                    tempPointExchange.Amount = tempPointExchange.StockNum.Value;
                }
            }
            this.AllNeedPoint = CountAllNeedPoint();
        }

        private int CountAllNeedPoint()
        {
            int retAllNeedPoint = 0;
            // An empty list gives 0; SelectedItems itself must already exist.
            if (SelectedItems.Count == 0)
            {
                return retAllNeedPoint;
            }
            foreach (PointExchangeItem tempPointExchange in SelectedItems)
            {
                // For example, amounts 2 and 1 on items needing 100 and 250 give 2*100 + 1*250 =
                // 450.
                retAllNeedPoint += tempPointExchange.Amount * (tempPointExchange.NeedPoint ?? 0);
            }
            return retAllNeedPoint;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, with a warning each: an empty list,
        /// any amount below 1, a stock-type item not available at this site, an amount above known
        /// stock, and finally a total above the balance.
        /// </summary>
        private bool Validate()
        {
            if (SelectedItems.Count == 0)
            {
                NotificationShow.ShowWarningBox("请添加要兑换的礼品");
                return false;
            }
            foreach (PointExchangeItem tmpItem in SelectedItems)
            {
                if (tmpItem.Amount < 1)
                {
                    NotificationShow.ShowWarningBox("兑换数量必须大于等于1");
                    return false;
                }
                if (tmpItem.ExchangeType == (short)ExchangeType.StockItem && tmpItem.Available == false )
                {
                    NotificationShow.ShowWarningBox("礼品 " + tmpItem.ItemName + " 不能在当前营业点自动出库");
                    return false;
                }
                if (tmpItem.StockNum != null && tmpItem.StockNum < tmpItem.Amount)
                {
                    NotificationShow.ShowWarningBox("兑换数量不能大于剩余数量");
                    return false;
                }
            }
            // Compares against the stored AllNeedPoint, so callers must refresh it first, as
            // SaveFunc does.
            if (Point < AllNeedPoint)
            {
                NotificationShow.ShowWarningBox("积分不足");
                return false;
            }
            return true;
        }

        private Task Print(PointExchangeActionModel action)
        {
            return Task.Factory.StartNew(() =>
            {
                // A business source that is neither PMS nor CrmMainSite keeps the blank model
                // created on the next line and still goes on to print it.
                var businessSource = StockUsers.GetStockUser().BusinessSource;
                var printModel = new PointsRedeemPrintModelS();
                if (businessSource == (int)BusinessSource.PMS)
                {
                    printModel = BuildPrintModelForPMS(action);
                }
                else if (businessSource == (int)BusinessSource.CrmMainSite)
                {
                    printModel = BuildPrintModelForCY(action);
                }

                if (printModel == null)
                {
                    return;
                }
                // CrmMainSite receipts use the site name as the hotel name; every other source
                // uses the user's Name.
                if (StockUsers.GetStockUser().BusinessSource == (int)BusinessSource.CrmMainSite)
                {
                    printModel.HotelName = StockUsers.GetStockUser().SiteName;
                }
                else
                {
                    printModel.HotelName = StockUsers.GetStockUser().Name;
                }
                // The try block turns any print error into a warning instead of letting it escape
                // the background task.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        DispatcherHelper.Invoke(System.Windows.Application.Current.Dispatcher, () =>
                        {
                            MemberRealPrint.MemberPrint<PointsRedeemPrintModelS>(printModel, "PointsRedeemRenderer");
                        });
                    }
                    catch (Exception ex)
                    {
                        NotificationShow.ShowWarningBox(ex.Message);
                    }
                }));
            });
        }

        public PointsRedeemPrintModelS BuildPrintModelForPMS(PointExchangeActionModel action)
        {
            // PMS receipts start from data fetched from the server for this card and hotel; only
            // the points spent and the gift list are filled in here.
            var printModel = HotelConnect.GetPointRedeemDataSource(this.CardNumber, StockUsers.GetStockUser().HotelCode);
            printModel.Consumption = action.ExchangePoint.ToString();
            // Each line becomes name(amount), joined by a full-width comma; for example, two lines
            // give "A(2)，B(1)".
            printModel.Gifts = string.Join("，", action.Items.Select(x => string.Format("{0}({1})", x.ItemName, x.Amount)));
            return printModel;
        }

        public PointsRedeemPrintModelS BuildPrintModelForCY(PointExchangeActionModel action)
        {
            // One timestamp is used for both the redeem date and the print time, so the two always
            // match.
            string datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            var printModel = new PointsRedeemPrintModelS();
            printModel.DocName = "PointsRedeemDoc";
            printModel.InvoiceName = "积分兑换单";
            printModel.CardID = this.CardNumber;
            printModel.Name = this.MemberName;
            // Point still holds the balance loaded when the window opened, so this is the balance
            // after the exchange; for example, 500 minus 450 gives "50".
            printModel.Surplus = (this.Point - this.AllNeedPoint).ToString();
            printModel.Operator = StockUsers.GetStockUser().Name;
            printModel.RedeemDate = datetime;
            printModel.PrintTime = datetime;
            printModel.DataID = new List<string>()
            {
                this.MemberID.ToString()
            };
            printModel.Consumption = action.ExchangePoint.ToString();
            printModel.Gifts = string.Join("，", action.Items.Select(x => string.Format("{0}({1})", x.ItemName, x.Amount)));
            printModel.DocType = "JFDHLPD";
            return printModel;
        }
    }
}
