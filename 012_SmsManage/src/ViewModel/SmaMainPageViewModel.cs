/*
 * Loads the hotel's SMS dashboard: the account state, the hotel's SMS signature and send counts
 * worked out from queue records. Refsher must run before the save command, because the save reads
 * HotelSign, which only Refsher sets. When the SMS service is missing or closed, a placeholder
 * TSInfo is shown and the counts are left as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;
using MELREVIO.Server.Models.Hotel;

namespace SmsManage.ViewModel
{
    public class SmaMainPageViewModel :BaseViewModel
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
        }



        /// <summary>
        /// Failures from either server call are caught and shown as a warning, and the method
        /// carries on with whatever TsInfo holds. That is the previous value if GetSmsInfo threw.
        /// </summary>
        public void Refsher(Boolean isRefresh=false)
        {


            try
            {
                TsInfo = SmsConnect.GetSmsInfo(isRefresh,StockUsers.GetStockUser().HotelCode);
                HotelSign = SmsConnect.SeachHotelSign(StockUsers.GetStockUser().HotelCode);

            }
            catch (Exception)
            {

                NotificationShow.ShowWarningBox(SmsConstants.SMSNOT);
            }

            // A null or closed account (IsOpen "0") is replaced with a placeholder marked SMSNOT
            // and an amount of "0". The method returns before the counts are updated.
            if (TsInfo == null || TsInfo.IsOpen == "0")
            {
                TsInfo = new TSInfo();
                TsInfo.Id = SmsConstants.SMSNOT;
                TsInfo.MsgAmount = "0";
                return;
            }
            else
            {
                TsInfo.Id = SmsConstants.SMSYES;
            }

            // Fetches queue records with status 1 for the hotel, with no paging argument, so the
            // counts below cover whatever list the server returns.
            DataPage<TSQueue> page = SmsConnect.SearchSQueue(new TSQueue { Status = 1, HotelCode = StockUsers.GetStockUser().HotelCode }, null);

            // Uses the server's clock rather than the local one, so the day and month boundaries
            // follow the server.
            DateTime d=SmsConnect.GetDateTime();

            // Yesterday means the calendar date one day before the server date. Month means the
            // same month and year as the server date, so a record from that month in an earlier
            // year is not counted.
            YesterdayCount=page.List.Where(tsQueue => tsQueue.CreateTime.Value.Date==d.AddDays(-1).Date).Count();
            MonthCount = page.List.Where(tsQueue => (tsQueue.CreateTime.Value.Month == d.Month)&&tsQueue.CreateTime.Value.Year==d.Year).Count();

            AllCount = page.List.Select(tsQueue => tsQueue).Count();
        }


        public ICommand SaveCommand
        {
            get { return _saveCommand ?? (_saveCommand = new RelayCommand(param => { ExcuteSaveCommand(); }, param => IsSave)); }
        }

        public Boolean IsSave
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Wraps the signature in 【】. For example, "ABC" becomes "【ABC】", "【ABC" gains only the
        /// closing bracket, and an empty signature becomes "【" + hotel name + "】". A null HotelSign
        /// throws here, lands in the catch and shows the failure box.
        /// </summary>
        private void ExcuteSaveCommand()
        {

            try
            {
                if (string.IsNullOrWhiteSpace(HotelSign.SmsSign))
                {
                    HotelSign.SmsSign = "【" + HotelSign.Name + "】";
                }

                if (!HotelSign.SmsSign.StartsWith("【"))
                {
                    HotelSign.SmsSign = "【" + HotelSign.SmsSign;
                }

                if (!HotelSign.SmsSign.EndsWith("】"))
                {
                    HotelSign.SmsSign = HotelSign.SmsSign + "】";
                }

                if (SmsConnect.UpdateHotelSign(HotelSign, StockUsers.GetStockUser().HotelCode))
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                }
                else
                {
                    NotificationShow.ShowErrorBox(SmsConstants.SMSF);
                }

            }
            catch (Exception)
            {

                NotificationShow.ShowErrorBox(SmsConstants.SMSF);
            }
       
            
        }

 
 
        /// <summary>
        /// 昨天发送量
        /// </summary>
        public int YesterdayCount
        {
            get { return _yesterdayCount; }
            set
            {
                _yesterdayCount = value;
                RaisePropertyChanged("YesterdayCount");
            }
        }
        /// <summary>
        /// 当月发送量
        /// </summary>
        public int MonthCount
        {
            get { return _monthCount; }
            set
            {
                _monthCount = value;
                RaisePropertyChanged("MonthCount");
            }
        }
        /// <summary>
        ///总发送量
        /// </summary>
        public int AllCount
        {
            get { return _allCount; }
            set
            {
                _allCount = value;
                RaisePropertyChanged("AllCount");
            }
        }

        /// <summary>
        /// 短信队列
        /// </summary>
        public ObservableCollection<TSQueue> TsQueueObc
        {
            get { if (_tsQueueObc == null) { _tsQueueObc = new ObservableCollection<TSQueue>(); } return _tsQueueObc; }
            set { _tsQueueObc = value; RaisePropertyChanged("TsQueueObc"); }
        }

        public TSInfo TsInfo
        {
            get { return _tsInfo; }
            set
            {
                _tsInfo = value;
                RaisePropertyChanged("TsInfo");
            }
        }

        public THHotel HotelSign
        {
            get { return _hotelSign; }
            set
            {
                _hotelSign = value;
                RaisePropertyChanged("HotelSign");
            }
        }
    }
}
