/*
 * Reverses one accounts entry of an order. The constructor receives the order's account set and
 * the entry, the view binds Reason, and SaveComm runs Comfirm. Comfirm stamps the entry with the
 * order's batch number and the current user and asks the service to repeal it. When the returned
 * text contains "成功", it lowers the matching reservation's deposit by the entry's money, shows the
 * result and sends "CloseRepealAccounts".
 */
using ALMERO.Common;
using ALMERO.Common.EnumType;
using ALMERO.FrontManage.Model;
using ALMERO.Services;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using System;
using System.Linq;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class RepealAccountsVM : BaseViewModel
    {
        /// <summary>
        /// The initial empty set is replaced by the constructor argument.
        /// </summary>
        OrderAccountsSet OrderAccountsInfo = new OrderAccountsSet();
        public RepealAccountsVM(OrderAccountsSet accountSet, YUAccounts accounts)
        {
            OrderAccountsInfo = accountSet;
            AccountItem = accounts;
        }

        private RelayCommand _SaveComm;
        /// <summary>
        /// 确认
        /// </summary>
        public ICommand SaveComm
        {
            get
            {
                return _SaveComm ?? (_SaveComm = new RelayCommand(para =>
                {
                    Comfirm();
                }));
            }
        }

        public void Comfirm()
        {
            try
            {
                AccountItem.BatchNumber = OrderAccountsInfo.UOrder.BatchNumber;
                AccountItem.Modifier = User.GetUser().UserId;
                bool isDeleteWaitDesc = false;
                // Entries of business type YW-JS-GZ-FF pass true as the third argument to
                // SaveRepealAccounts; every other type passes false.
                if(AccountItem.BusinessType=="YW-JS-GZ-FF")
                {
                    isDeleteWaitDesc = true;
                }
                string result = ServiceConnect.FrontConnect.SaveRepealAccounts(AccountItem, Reason, isDeleteWaitDesc);
                // Success is judged only by the returned text containing 成功; any other text is
                // shown as an error and the window stays open.
                if (result.Contains("成功"))
                {
                    //更新预约订金
                    var req = ServiceConnect.FrontConnect.SearchYUReserveForList(new SvcModel.User.YUReserve { OrderNo = AccountItem.OrderNo });
                    // Only the first reservation with this order number is used, and with none the
                    // deposit is left alone. A deposit of 500 with an entry of 200 saves 300.
                    if (req.Any())
                    {
                        var deposit = req.First().Deposit - AccountItem.Money;
                        ServiceConnect.FrontConnect.UpdateYUReserve(new SvcModel.User.YUReserve() { OrderNo = AccountItem.OrderNo, Deposit = Convert.ToInt32(deposit), HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
                    }

                    NotificationShow.ShowSuccessBox(result);
                    Messenger.Default.Send<string>("CloseRepealAccounts");
                    
                }
                else
                {
                    NotificationShow.ShowErrorBox(result);
                }
            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged.
                throw;
            }
        }

        string _reason;
        /// <summary>
        /// 撤销原因
        /// </summary>
        public string Reason
        {
            get { return _reason; }
            set { _reason = value; RaisePropertyChanged("Reason"); }
        }

        YUAccounts _accountItem;
        public YUAccounts AccountItem
        {
            get { return _accountItem; }
            set { _accountItem = value; RaisePropertyChanged("AccountItem"); }
        }
    }
}
