/*
 * Prepares one account entry to be split into several smaller entries, and submits the split. The
 * constructor filters the given entries into AccountsList and preselects the first one.
 * SplitAccount then fills SplitAccountslist with whole-number shares of the selected entry's Money
 * and puts any remainder on the last share. SplitMoneyAgain rebalances the later shares after a
 * user edits one of them. The save command repeats the checks and requires the shares to sum
 * exactly to the original amount. It then sends the original entry and the shares to the hotel
 * service and, on success, asks the split window to close.
 */
using System;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using Model.HotelModels;
using Common;
using Common.Event;
using Common.ViewModelBase;

namespace Reception.ViewModel
{
    public class SplitAccVM : BaseViewModel
    {
        /// <summary>
        /// Set to true by the save command once its input checks pass. This happens after the
        /// service call, whether or not the save succeeded; nothing in this class resets it.
        /// </summary>
        public bool isSure;

        /// <summary>
        /// Text of the amount given to the final share. SplitAccount and SplitMoneyAgain update it
        /// so the view can show the remainder.
        /// </summary>
        private string _LastNum;
        public string LastNum
        {
            get { return _LastNum; }
            set
            {
                _LastNum = value;
                RaisePropertyChanged("LastNum");
            }

        }

        /// <summary>
        /// Number of shares to create, starting at 2. SplitAccount and the save command both reject
        /// a value above the whole part of the selected Money.
        /// </summary>
        private int _SplitNum = 2;
        public int  SplitNum
        {
           get { return _SplitNum; }       
            set
            {
                _SplitNum = value;
                RaisePropertyChanged("SplitNum");
            } 
        
        }
        
        public SplitAccVM(ObservableCollection<Accounts> accountsList)
        {
            // Filters the result of Copy() on the passed collection. It keeps only entries whose
            // InvoicState is not "1", whose Red is not 1, whose IsAuto is neither "yes" nor
            // "yess", and whose BusinessType is none of the listed codes. The surviving entries
            // are appended to AccountsList.
            accountsList.Copy().Where(cc => cc.InvoicState != "1" && cc.Red != 1 && cc.IsAuto != "yes" && cc.IsAuto != "yess" && cc.BusinessType != "YW-JS-SK-WXinPay" && cc.BusinessType != "YW-JS-TK-WeChatPay" && cc.BusinessType != "YW-JS-SK-AliPay" && cc.BusinessType != "YW-JS-TK-AliPay" && cc.BusinessType != "YW-JS-YJ-AliPay" && cc.BusinessType != "YW-JS-YJ-WXinPay" && cc.BusinessType != "YW-JS-YJ-AliYSQ" && cc.BusinessType != "YW-JS-SK-HYK" && cc.BusinessType != "YW-JS-GZ-ZJ" && cc.BusinessType != "YW-JS-GZ-DW" && cc.BusinessType != "YW-JS-YJ-WxYSQ" && cc.BusinessType != "YW-JS-DJJ" && cc.BusinessType != "YW-JS-FQ").ToList().ForEach(p => AccountsList.Add(p)); 

            // With no entry left, SelectAccounts stays unset and its getter supplies an empty
            // Accounts. That entry's empty No makes the split and save checks stop with a prompt.
            if ((from p in AccountsList select p).Count() > 0)
            {
                SelectAccounts = (from p in AccountsList select p).First();
            }



        }

        #region 账单列表
        private ObservableCollection<Accounts> _Accountslist;

        public ObservableCollection<Accounts> AccountsList
        {
            get 
            {
                if (_Accountslist == null)
                {
                    _Accountslist = new ObservableCollection<Accounts>();
                }
                return _Accountslist; 
            }
            set { _Accountslist = value; RaisePropertyChanged("AccountsList"); }
        }

        #endregion

        #region 绑定选中账单信息

        private Accounts _selectAccounts;

        public Accounts SelectAccounts
        {
            get
            {
                // Lazily creating an empty entry means callers never get null, so the No check
                // below is the guard against having no selection.
                if (_selectAccounts == null)
                {
                    _selectAccounts = new Accounts();
                }
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                RaisePropertyChanged("SelectAccounts");
            }
        }

        #endregion

        
        #region 进行拆分账务操作
        /// <summary>
        /// 进行拆分账务操作
        /// </summary>
        public void SplitAccount()
        {

            // The checks read Money.Value, so the selected entry must carry a Money value. The
            // amount is floored before comparing: 1.99 is rejected, and 2.50 allows at most 2
            // shares.
            if (string.IsNullOrEmpty(SelectAccounts.No))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择要拆分的账务！" });
                return;
            }

            if (Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)) < 2)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分账务金额不能小于2！" });
                return;
            }

            if (SplitNum > Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分笔数不能超过" + Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)) + "！" });
                return;
            }

            // Previous shares are discarded, so each call rebuilds the list from scratch.
            SplitAccountslist.Clear();

            // Each share gets the floored whole amount divided by SplitNum, floored again, and the
            // last share takes everything else, fractions included. For Money 10.5 and SplitNum 3:
            // 10 / 3 = 3.33 floors to 3, and the last share is 3 + 10.5 - 9 = 4.5, giving 3, 3,
            // 4.5.
            var everyPrice = Math.Floor(Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)) / SplitNum);

            var lastPrice = everyPrice + Convert.ToDouble(SelectAccounts.Money.Value) - everyPrice * SplitNum;
            LastNum = lastPrice.ToString();
            for (var i = 0; i < SplitNum; i++)
            {
                // Every share starts with RoomNightNo 0 and a detail text naming the original
                // amount, the business name and the split count.
                var thAccounts = new THAccounts
                {
                    RoomNightNo = 0,
                    BusinessDetail = "原有【" + SelectAccounts.Money + "】的【" + SelectAccounts.BusinessName + "】拆分为【" + SplitNum + "】笔账务"
                };

                //最后一位，使用剩余价格来进行变化
                if (i == (SplitNum - 1))
                {
                    thAccounts.Money = Convert.ToDecimal(lastPrice);
                    // Only the final share inherits the original RoomNightNo.
                    thAccounts.RoomNightNo = SelectAccounts.RoomNightNo;
                    SplitAccountslist.Add(thAccounts);
                    break;
                }
                
                thAccounts.Money = Convert.ToDecimal(everyPrice);

                SplitAccountslist.Add(thAccounts);

            }

        }

        #region 调整拆分金额
        /// <summary>
        /// Applies a user-edited amount to the share at index, which must be within the list. It
        /// then spreads what is left of the original Money over the later shares, using the same
        /// floor-and-remainder rule as SplitAccount. Example: total 10, three shares, index 0 set
        /// to 4: 6 remains for 2 shares, the base is 3, and the last share is 3 + 6 - 6 = 3. If the
        /// first index+1 shares already exceed the total, neither branch runs, the later shares
        /// keep their amounts and the save check reports the split as unbalanced.
        /// </summary>
        public void SplitMoneyAgain(int index, decimal money)
        {

            SplitAccountslist[index].Money = money;

            //如果填写的总金额小于应拆分金额，则重新计算其余的拆分
            if (SplitAccountslist.Take(index+1).Sum(cc=>cc.Money) < SelectAccounts.Money)
            {
                //计算剩余总金额
                var restMoney = Convert.ToDouble(SelectAccounts.Money - SplitAccountslist.Take(index+1).Sum(cc => cc.Money));
                //每笔基本的金额
                var eMoney = Math.Floor(restMoney / (SplitAccountslist.Count - index - 1));
                //剩余的金额
                var lMoney = eMoney + restMoney - eMoney * (SplitAccountslist.Count - index - 1);
                LastNum = lMoney.ToString();
                for (var i = index+1; i < SplitAccountslist.Count; i++)
                {
                    //最后一位，使用剩余价格来进行变化
                    if (i == (SplitAccountslist.Count - 1))
                    {
                        SplitAccountslist[i].Money = Convert.ToDecimal(lMoney); 
                        break;
                    }
                    SplitAccountslist[i].Money = Convert.ToDecimal(eMoney); 
                }
                return;
            }
            //如果前面已经填的等于应拆分金额，则剩余全部为0
            if (SplitAccountslist.Take(index+1).Sum(cc => cc.Money) == SelectAccounts.Money)
            {
                // When the edited shares already use up the whole amount, every later share is set
                // to 0.
                for (var i = index + 1; i < SplitAccountslist.Count; i++)
                {
                    SplitAccountslist[i].Money = 0;
                }
                LastNum = "0";
            }
            
        }
        #endregion

        #endregion

        #region 绑定拆分账单列表

        private ObservableCollection<THAccounts> _SplitAccountslist;

        public ObservableCollection<THAccounts> SplitAccountslist
        {
            get
            {
                if (_SplitAccountslist == null)
                {
                    _SplitAccountslist = new ObservableCollection<THAccounts>();
                }
                return _SplitAccountslist;
            }
            set { _SplitAccountslist = value; RaisePropertyChanged("SplitAccountslist"); }
        }

        #endregion

        #region 绑定修改的拆分账单信息

        private THAccounts _SelectedSplitAccounts;

        public THAccounts SelectedSplitAccounts
        {
            get
            {
                if (_SelectedSplitAccounts == null)
                {
                    _SelectedSplitAccounts = new THAccounts();
                }
                return _SelectedSplitAccounts;
            }
            set
            {
                _SelectedSplitAccounts = value;
                RaisePropertyChanged("SelectedSplitAccounts");
            }
        }
        #region 保存拆分账务信息
        
        public DelegateCommand SaveAcc
        {
            get
            {
                // A new command object is built on every read. CanExecSaveCommand always allows
                // execution, so the checks inside ExecSaveCommand are the only gate.
                return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand);
            }
        }

        private void ExecSaveCommand()
        {

            // Repeats SplitAccount's checks because SplitNum and SelectAccounts can be set again
            // after the shares were built.
            if (string.IsNullOrEmpty(SelectAccounts.No))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择要拆分的账务！" });
                return;
            }

            if (Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)) < 2)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分账务金额不能小于2！" });
                return;
            }

            if (SplitNum > Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分笔数不能超过" + Math.Floor(Convert.ToDouble(SelectAccounts.Money.Value)) + "！" });
                return;
            }

            //拆分的总金额和拆分金额不平
            if (SelectAccounts.Money != SplitAccountslist.Sum(cc => cc.Money))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分账务不平！" });
                return;
            }

            // The original entry is sent with the current hotel code plus its own Id, No, Money
            // and detail, together with the share array, in one service call.
            var accounts = new THAccounts
            {
                HotelCode = User.GetHotel().HotelCode,
                Id = SelectAccounts.Id,
                Money = SelectAccounts.Money,
                No = SelectAccounts.No,
                BusinessDetail = SelectAccounts.BusinessDetail
            };

            try
            {
                var sign = ServiceConnect.HotelConnect.SaveSplitAcc(accounts, SplitAccountslist.ToArray());

                // Only a result equal to Constants.SUCCESS counts as saved. On success, a message
                // addressed to the split window's type asks that window to close.
                if (Constants.SUCCESS.Equals(sign))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分账务成功！" });
                    //关闭窗口
                    Messenger.Default.Send<string, AccountsProcessView.SplitAccWindow>("CloseSplitAccWindow");
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "拆分账务失败！" });
                }

            }
            catch (Exception ee)
            {
                // Service errors are shown with the exception's own message instead of the failure
                // text.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ee.Message });
            }

            isSure = true;

        }

        private bool CanExecSaveCommand()
        {
            return true;
        }

        #endregion

        #endregion

    }


}
