/*
 * Drives the SMS home page. Refsher loads the account info and the hotel's SMS signature from the
 * service. When account info exists, it also counts queue entries with status 1 for yesterday, for
 * this month and in total, using the server's clock. SaveCommand wraps the signature in 【】
 * brackets, refuses a signature made only of digits, and sends the update, reporting the outcome
 * in a message box. The constructor does not call Refsher, so the owner must call it before the
 * bound properties hold data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using Model;
using Model.SmsModels;
using MELREVIO.Server.Models.Utils;
using System.Text.RegularExpressions;

namespace SmsManagement.ViewModel
{
    public class SmaMainPageViewModel:BaseViewModel
    {
        private ICommand _saveCommand;
        private int _yesterdayCount;
        private int _monthCount;
        private int _allCount;
        private ObservableCollection<TSQueue> _tsQueueObc;
        private TSInfo _tsInfo;
        private THHotel _hotelSign;
        public SmaMainPageViewModel()
        {
            DisPlayName = "首页";
        }
        /// <summary>
        /// If either service call throws, the SMSNOT message is shown and TsInfo keeps whatever
        /// value it had, and that value decides the branch below.
        /// </summary>
        public void Refsher()
        {
            try
            {
                TsInfo = SmsManage.ServiceConnect.SmsConnect.GetSmsInfo(false);
                HotelSign = ServiceConnect.SmsConnect.SeachHotelSign(null);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SMSNOT });
            }
            // A missing account gets a placeholder with Id SMSNOT and amount "0", so bindings
            // still have an object to show; an existing one is marked SMSYES instead.
            if (TsInfo == null)
            {
                TsInfo=new TSInfo();
                TsInfo.Id = Constants.SMSNOT;
                TsInfo.MsgAmount = "0";
            }
            else
            {
                TsInfo.Id = Constants.SMSYES;
                // These calls sit outside the try, so their exceptions reach the caller. Each
                // CreateTime is read with .Value, so every returned entry must have a creation
                // time.
                var dataPage = ServiceConnect.SmsConnect.SearchSQueue(new TSQueue { Status = 1 }, null);
                // Counts use the time returned by the hotel service, not the local clock; if the
                // server day is D, only entries created on day D−1 count as yesterday.
                var centerTime=ServiceConnect.HotelConnect.GetDateTime();
                YesterdayCount =
                    dataPage.List.Where(tsQueue => tsQueue.CreateTime.Value.Date == centerTime.AddDays(-1).Date)
                            .Count();
                // Matches on both year and month, so only messages from the current month of the
                // current year are counted.
                MonthCount =
                   dataPage.List.Where(tsQueue => tsQueue.CreateTime.Value.Year == centerTime.Year && tsQueue.CreateTime.Value.Month == centerTime.Month)
                           .Count();
                // Counts every fetched entry with status 1, with no date limit.
                AllCount = dataPage.List.Select(tsQueue => tsQueue).Count();
            }
        }

        public ICommand SaveCommand
        {
            // Created once and cached; IsSave always returns true, so the command is always
            // enabled.
            get {return _saveCommand??
                    (_saveCommand = new RelayCommand(param => ExcuteSaveCommand(), param => IsSave));
            }
        }

        public bool IsSave
        {
            get { return true; }
        }

        private void ExcuteSaveCommand()
        {
            try
            {
                // Normalizes the signature. An empty one becomes the hotel name in brackets, and a
                // missing opening or closing bracket is added, so "ABC" becomes "【ABC】".
                if (string.IsNullOrWhiteSpace(HotelSign.SmsSign))
                {
                    HotelSign.SmsSign = "【"+HotelSign.Name+"】";
                }
                if (!HotelSign.SmsSign.StartsWith("【"))
                {
                    HotelSign.SmsSign = "【" + HotelSign.SmsSign;
                }
                if (!HotelSign.SmsSign.EndsWith("】"))
                {
                    HotelSign.SmsSign = HotelSign.SmsSign + "】";
                }
                // Drops the first and last characters (the brackets) and checks what is left, so
                // "【8888】" gives "8888" and is refused. The bracket changes already made to
                // HotelSign stay in place even when saving is refused.
                if (IsNumber(HotelSign.SmsSign.Substring(1, HotelSign.SmsSign.Length - 2)))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "签名不能是纯数字！" });
                    return;
                }
                // The bound HotelSign object is sent as it is. Any exception, including one raised
                // above when HotelSign is null, shows the SMSF message.
                var issuccess = ServiceConnect.SmsConnect.UpdateHotelSign(HotelSign);
                if (issuccess)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SMSF });
                }
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SMSF });
            }
        }

        /// <summary>
        /// Returns false for null, empty or whitespace input. Otherwise it returns true only when
        /// every character is a digit 0–9, because the pattern is anchored at both ends.
        /// </summary>
        public static bool IsNumber(string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return false;
            }
            Regex r = new Regex(@"^[0-9]*$");
            return r.IsMatch(s);
        }

        #region Get、Set
        public int YesterdayCount
        {
            get { return _yesterdayCount; }
            set { _yesterdayCount = value; RaisePropertyChanged("YesterdayCount"); }
        }
        public int MonthCount
        {
            get { return _monthCount; }
            set { _monthCount = value; RaisePropertyChanged("MonthCount"); }
        }
        public int AllCount
        {
            get { return _allCount; }
            set { _allCount = value; RaisePropertyChanged("AllCount"); }
        }
        public ObservableCollection<TSQueue> TsQueueObc
        {
            // Created empty on first read, so bindings never see null.
            get { return _tsQueueObc??(_tsQueueObc=new ObservableCollection<TSQueue>()); }
            set { _tsQueueObc = value; RaisePropertyChanged("TsQueueObc");}
        }
        public TSInfo TsInfo
        {
            get { return _tsInfo; }
            set { _tsInfo = value;RaisePropertyChanged("TsInfo"); }
        }
        public THHotel HotelSign
        {
            get { return _hotelSign; }
            set { _hotelSign = value;RaisePropertyChanged("HotelSign"); }
        }
        #endregion
    }
}
