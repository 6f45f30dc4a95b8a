/*
 * Sends each given account entry to the hotel service's AliAuthPay or WeChatAuthReverse call,
 * depending on its BusinessType. It stops after the first reply whose Code is "Fail", and closes
 * AliAuthHandleWindow by message only when no reply failed.
 */
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.HotelModels;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Reception.ViewModel
{
    public class AliAuthHandleVm : BaseViewModel
    {
        private List<Accounts> authAcc;

        /// <summary>
        /// Stays -1 until a reply arrives. After that it holds the Money of the most recent reply,
        /// not a total.
        /// </summary>
        public decimal Result = -1;

        public AliAuthHandleVm(List<Accounts> aliAuthAcc, decimal totalFreeze)
        {
            authAcc = aliAuthAcc;
            TotalFreeze = totalFreeze;
        }

        private decimal totalFreeze;

        /// <summary>
        /// The setter raises no change notification, so a binding shows only the value passed to
        /// the constructor.
        /// </summary>
        public decimal TotalFreeze
        {
            get { return totalFreeze; }
            set { totalFreeze = value; }
        }

        private decimal unFreezeMoney;

        public decimal UnFreezeMoney
        {
            get { return unFreezeMoney; }
            set
            {
                unFreezeMoney = value;
                RaisePropertyChanged("UnFreezeMoney");
            }
        }

        private string _noticeTxt;

        public string NoticeTxt
        {
            get { return _noticeTxt; }
            set
            {
                _noticeTxt = value;
                RaisePropertyChanged("NoticeTxt");
            }
        }

        public void AliAuthPay()
        {
            var userId = Common.User.GetUser().UserId;
            var hotelCode = Common.User.GetUser().HotelCode;
            var result = true;

            foreach (var item in authAcc)
            {
                // Once a reply has failed, no further entries are sent.
                if (!result)
                {
                    break;
                }
                else
                {
                    MELREVIO.Server.NewModel.Hotel.AliWeChatQueryModel ali = new MELREVIO.Server.NewModel.Hotel.AliWeChatQueryModel();
                    // Entries of any other BusinessType keep the freshly created model, and its
                    // Money, Msg and Code are read below.
                    if (item.BusinessType == "YW-JS-YJ-AliYSQ")
                    {
                        ali = ServiceConnect.HotelConnect.AliAuthPay(new THAccounts() { No = item.No, CustomAccNo = item.CustomAccNo, Creater = userId, HotelCode = hotelCode }, 0, true, true);
                    }
                    else if(item.BusinessType == "YW-JS-YJ-WxYSQ")
                    {
                        ali = ServiceConnect.HotelConnect.WeChatAuthReverse(new THAccounts { Id = item.Id }, userId);
                    }
                    Result = Convert.ToDecimal(ali.Money);
                    NoticeTxt = ali.Msg;

                    // Any Code other than "Fail" counts as success.
                    result = ali.Code != "Fail";
                }
            }
            if (result)
            {
                // The close message is sent through the application dispatcher, so AliAuthPay can
                // also be called from a thread other than the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Messenger.Default.Send<string, AccountsProcessView.AliAuthHandleWindow>("AliAuthClose");
                }));
            }
        }
    }
}
