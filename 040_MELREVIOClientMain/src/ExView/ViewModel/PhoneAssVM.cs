/*
 * Builds the caller-information panel for incoming phone numbers. Each non-empty string message
 * runs Refresh, which normalises the number and looks the guest up by phone. It then fills the
 * display fields and order history, classifies the guest and inserts the result at the front of
 * TUGuestList. SendData reports to PhoneMain how many listed guests have State "1". Deleting a
 * guest removes it by Id, then either reselects the first remaining guest through SetDataAgain or
 * clears the current guest and history. TUGuest, SelectedGuest and TUHistoryOrderList are shared
 * by all these methods.
 */
using System;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Media.Imaging;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class PhoneAssVM : BaseViewModel
    {
        public PhoneAssVM()
        {
           

            // Any string delivered to this instance is treated as a phone number, for example the
            // one PhoneMainVM sends targeted at PhoneAssVM; empty strings are ignored.
            Messenger.Default.Register<string>(this, phone =>
            {
                if (!string.IsNullOrEmpty(phone))
                {
                    Refresh(phone);
                }
               
            });
        }

        

        /// <summary>
        /// 正则表达式判断一个字符串是不是数字字符串
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool isNumberic(string message)
        {
            // Null, empty or whitespace-only input counts as non-numeric; otherwise the whole
            // string must be one or more digits, so "0571" passes and "0571-88" fails.
            if (string.IsNullOrWhiteSpace(message)) return false;
            Regex rex = new Regex(@"^\d+$");
            return rex.IsMatch(message);
        }
       


        private void Refresh(string phonenum)
        {
            string customerNum;
            decimal? SumConsume = 0;

            customerNum = null;
            // Empty input returns before anything changes, so the list and selection stay as they
            // were.
            if (string.IsNullOrEmpty(phonenum))
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(phonenum))
            {
                phonenum = phonenum.Trim(); 
                // Reads a locally configured dialling prefix; a blank setting means nothing is
                // stripped.
                string prefix = Common.LocalConfigProperties.GetLocalSettingTelPrefix();
                if (!string.IsNullOrWhiteSpace(prefix))
                {
                    prefix = prefix.Trim();
                    if (phonenum.StartsWith(prefix))
                    {
                        // Exactly one copy of the prefix is removed. For example, with prefix "0",
                        // the number "0012" becomes "012".
                        phonenum = phonenum.Substring(prefix.Length);
                    }
                }

                // A number such as "12-34 5" is not all digits, so every run of non-digits is
                // removed and it becomes "12345".
                if (isNumberic(phonenum))
                {
                    //电话号码纯数字
                    customerNum = phonenum;
                }
                else
                {
                    //电话中含有数字以外的其他文字,视为固话
                    customerNum = Regex.Replace(phonenum, @"[^0-9]+", "");
                }
                // TUGuest is cleared first, so a lookup with no result leaves it null and the
                // branch below builds a new-guest record. When several guests share the number,
                // only the first match is used.
                TUGuest = null;
                var searchResult = UserConnect.SearchUGuestByPhone(new TUGuest() { Mobile = customerNum });
                if (searchResult.Count > 0)
                {
                    TUGuest = searchResult[0];
                }
            }


            if (TUGuest != null)
            {
                // The searched number replaces the stored mobile. Id is the current time formatted
                // as HHmmss, so a call at 14:03:27 gets 140327; the delete command later finds
                // entries by this Id.
                TUGuest.Mobile = customerNum;
                TUGuest.Id =Convert.ToInt64( DateTime.Now.ToString("HHmmss"));
                // A missing card number, type name or point balance defaults to "无", "无" and 0.
                // RemainMoney is built from Overage, so 120.5 becomes "120.5元", while a missing
                // Overage gives "0" without the unit.
                TUGuest.CardNo = TUGuest.CardNo == null ? "无" : TUGuest.CardNo;
                TUGuest.TypeName = TUGuest.TypeName == null ? "无" : TUGuest.TypeName;
                TUGuest.RemainPoint = !TUGuest.RemainPoint.HasValue ? 0 : TUGuest.RemainPoint;
                TUGuest.RemainMoney = !TUGuest.Overage.HasValue ? "0" : TUGuest.Overage.ToString() + "元";
                TUGuest.ConsumeCount = 0;

                // History is searched by the guest's Name, not by the number. ConsumeCount is the
                // number of orders returned, and ConvertCustomType reads it, so the count has to
                // be set before that call.
                TUHistoryOrderList = UserConnect.SearchUHistoryOrderByPhone(new TUHistoryOrderByPhone() { Name = TUGuest.Name });
                TUGuest.ConsumeCount = TUHistoryOrderList.ToList().Count;
                TUGuest.PhoneTime =DateTime.Now;
                ConvertCustomType();
                // Null SumConsume values are skipped, so orders of 100 and 50 plus one null give
                // "￥150".
                TUHistoryOrderList.ToList().ForEach(x =>
                {
                    if (x.SumConsume != null)
                        SumConsume = SumConsume + x.SumConsume;
                });
                TUGuest.ConsumeMoney = "￥" + SumConsume.Value;
            }
            else
            {
                // For an unknown caller, Mobile keeps the trimmed input number and is replaced by
                // the digits-only form only when that form starts with 1. The type and image are
                // set to the new-guest values directly instead of through ConvertCustomType.
                TUGuest = new TUGuestByPhone();
                TUGuest.Mobile = phonenum;
                if (customerNum.StartsWith("1"))
                {
                    TUGuest.Mobile = customerNum; 
                }

                CustomType = "新客";
                TUGuest.CardNo = "无";
                TUGuest.Id = Convert.ToInt64(DateTime.Now.ToString("HHmmss"));
                TUGuest.PhoneTime = DateTime.Now;
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/ExView/Image/新客.png", UriKind.Absolute));
            }
            // The newest call goes to the top of the list and becomes the selection before the
            // count is sent.
            TUGuestList.Insert(0, TUGuest);
            SelectedGuest = TUGuest;
            SendData();
        }

        public int Count { get; set; }
        /// <summary>
        /// Reloads the panel for whatever SelectedGuest holds. A guest without a Name gets a null
        /// history list, which the getter turns into a fresh empty collection on the next read. The
        /// guest type is then recomputed from the stored Black, IsCheckin and ConsumeCount values.
        /// </summary>
        public void SetDataAgain()
        {
            TUGuest = SelectedGuest;

            if (TUGuest.Name != null)
            {
                TUHistoryOrderList = UserConnect.SearchUHistoryOrderByPhone(new TUHistoryOrderByPhone() { Name = TUGuest.Name });
            }
            else {
                TUHistoryOrderList = null;
            }
            ConvertCustomType();
        }

        public void SendData()
        {
            // When the list is empty no message is sent, so a PhoneMain listener keeps whatever
            // count it last received.
            if (_TUGuestList != null && _TUGuestList.Count > 0)
            {
                Count = _TUGuestList.Where(cc => cc.State == "1").Count();
                // Delivered only to registered recipients of type PhoneMain that listen for int
                // messages.
                Messenger.Default.Send<int, PhoneHelper.PhoneMain>(Count);
            }


        }

        


        private TUGuestByPhone _SelectedGuest;
        /// <summary>
        /// 选中的客人
        /// </summary>
        public TUGuestByPhone SelectedGuest
        {
            get { return _SelectedGuest; }
            set
            {
                _SelectedGuest = value;
                this.RaisePropertyChanged("SelectedGuest");
            }
        }

        private TUGuestByPhone _TUGuest;
        /// <summary>
        /// 当前客人信息
        /// </summary>
        public TUGuestByPhone TUGuest
        {
            get { return _TUGuest; }
            set
            {
                _TUGuest = value;
                this.RaisePropertyChanged("TUGuest");
            }
        }

        private ObservableCollection<TUGuestByPhone> _TUGuestList;
        /// <summary>
        /// 客人信息集合
        /// </summary>
        public ObservableCollection<TUGuestByPhone> TUGuestList
        {
            get { return _TUGuestList ?? (_TUGuestList = new ObservableCollection<TUGuestByPhone>()); }
            set
            {
                _TUGuestList = value;
                this.RaisePropertyChanged("TUGuestList");
            }
        }

        private ObservableCollection<TUHistoryOrderByPhone> _TUHistoryOrderList;
        /// <summary>
        /// 历史订单集合
        /// </summary>
        public ObservableCollection<TUHistoryOrderByPhone> TUHistoryOrderList
        {
            get { return _TUHistoryOrderList ?? (_TUHistoryOrderList = new ObservableCollection<TUHistoryOrderByPhone>()); }
            set
            {
                _TUHistoryOrderList = value;
                this.RaisePropertyChanged("TUHistoryOrderList");
            }
        }

        private string _CustomType;
        /// <summary>
        /// 客人类型
        /// </summary>
        public string CustomType
        {
            get { return _CustomType; }
            set
            {
                _CustomType = value;
                this.RaisePropertyChanged("CustomType");
            }
        }

        private BitmapImage _ImageSource;
        /// <summary>
        /// 图片类型
        /// </summary>
        public BitmapImage ImageSource
        {
            get { return _ImageSource; }
            set
            {
                _ImageSource = value;
                this.RaisePropertyChanged("ImageSource");
            }
        }

        /// <summary>
        /// The order of the checks decides the type: Black == 1 comes before a non-blank IsCheckin,
        /// which comes before ConsumeCount &gt; 0. For example, a checked-in guest with three past
        /// orders is shown as 在住, not 贵宾. The 贵宾 type uses the 熟客 image.
        /// </summary>
        private void ConvertCustomType()
        {
            if (TUGuest.Black == 1)
            {
                CustomType = "黑名单";
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/ExView/Image/黑名单.png", UriKind.Absolute));
            }
            else if (!string.IsNullOrWhiteSpace(TUGuest.IsCheckin))
            {
                CustomType = "在住";
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/ExView/Image/在住.png", UriKind.Absolute));
            }
            else if (TUGuest.ConsumeCount > 0)
            {
                CustomType = "贵宾";
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/ExView/Image/熟客.png", UriKind.Absolute));
            }
            else
            {
                CustomType = "新客";
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/ExView/Image/新客.png", UriKind.Absolute));
            }
        }


        public DelegateCommand<object> DeteleGuestComm
        {
            get
            {
                return new DelegateCommand<object>(ExecDeleteCommand, CanExecDeleteCommand);
            }
        }

        /// <summary>
        /// The parameter must be a boxed long Id, and the first entry with that Id is removed.
        /// After removal the count is resent. Then the first remaining guest is reselected and
        /// reloaded, or the current guest and history are cleared when none remain.
        /// </summary>
        private void ExecDeleteCommand(object o)
        {
            long id = (long)o;
            SelectedGuest = TUGuestList.Where(cc => cc.Id == id).First();
            TUGuestList.Remove(SelectedGuest);
            SendData();
            if (TUGuestList.Count != 0)
            {
                SelectedGuest = TUGuestList[0];
                SetDataAgain();
            }
            else
            {
                TUGuest = null;
                TUHistoryOrderList = null;
            }
            
        }

        private bool CanExecDeleteCommand(object o)
        {
            return true;
        }
    }
}
