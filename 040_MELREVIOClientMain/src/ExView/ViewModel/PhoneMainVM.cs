/*
 * Drives the phone main window. The constructor forwards the incoming number to PhoneAssVM over
 * the messenger. It then counts the hotel's open clock records to decide whether their indicator
 * is shown. Because the message targets the PhoneAssVM type, an instance of it must already be
 * registered for the number to be processed.
 */
using System;
using System.Linq;
using Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

namespace MELREVIO.Client.Main.ExView.ViewModel
{

    public class PhoneMainVM : Common.ViewModelBase.BaseViewModel
    {
        private int? _UnHandledMsgCount;
        /// <summary>
        /// 未处理数量
        /// </summary>
        public int? UnHandledMsgCount
        {
            get { return _UnHandledMsgCount; }
            set { _UnHandledMsgCount = value; this.RaisePropertyChanged("UnHandledMsgCount"); }
        }
        private Visibility _MsgCountCrlVisibility = Visibility.Collapsed;
        public Visibility MsgCountCrlVisibility
        {
            get { return _MsgCountCrlVisibility; }
            set { _MsgCountCrlVisibility = value; this.RaisePropertyChanged("MsgCountCrlVisibility"); }
        }
        private int? _OpenClockCount;
        public int? OpenClockCount
        {
            get { return _OpenClockCount; }
            set { _OpenClockCount = value; this.RaisePropertyChanged("OpenClockCount"); }
        }

        private Visibility _OpenVisibility = Visibility.Collapsed;
        public Visibility OpenVisibility
        {
            get { return _OpenVisibility; }
            set { _OpenVisibility = value; this.RaisePropertyChanged("OpenVisibility"); }
        }

        public PhoneMainVM(string phone)
        {
            Messenger.Default.Send<string, PhoneAssVM>(phone);
            // Counts the records returned for page one with Constants.Pagesize, not a total across
            // all pages.
            OpenClockCount = UserConnect.SelectClockRecord(
               new TUClock() { HotelCode = User.GetHotel().HotelCode, IsOpen = 1 },
                new PageUtil() { Pagesize = Constants.Pagesize, PageIndex = 1 }).List.Count();
            // A null or zero count leaves the indicator at its initial collapsed value.
            if (OpenClockCount > 0)
            {
                OpenVisibility = Visibility.Visible;
            }
        }
    }

}
