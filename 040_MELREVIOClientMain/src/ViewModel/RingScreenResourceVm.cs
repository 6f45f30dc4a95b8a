/*
 * Builds the caller card for an incoming phone number. The constructor runs a single lookup of the
 * guest by phone. A found guest gets display defaults, an order count, a total spend and a
 * category. Otherwise a blank guest marked as new is created. The category label and its image are
 * always set together, and every property raises a change notice for binding.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism;

namespace MELREVIO.Client.Main.ViewModel
{
    public class RingScreenResourceVm : BaseViewModel
    {
        /// <summary>
        /// 宾客信息
        /// </summary>
        private TUGuestByPhone _TUGuest;

        /// <summary>
        /// 消费历史列表
        /// </summary>
        private ObservableCollection<TUHistoryOrderByPhone> _TUHistoryOrderList;

        /// <summary>
        /// 宾客信息
        /// </summary>
        public TUGuestByPhone TUGuest
        {
            get { return _TUGuest; }
            set
            {
                _TUGuest = value;
                RaisePropertyChanged("TUGuest");
            }
        }

        /// <summary>
        /// 消费历史
        /// </summary>
        public ObservableCollection<TUHistoryOrderByPhone> TUHistoryOrderList
        {
            // Lazily creates an empty collection, so readers never get null, even after a null is
            // assigned; that creation raises no change notice.
            get { return _TUHistoryOrderList ?? (_TUHistoryOrderList = new ObservableCollection<TUHistoryOrderByPhone>()); }
            set
            {
                _TUHistoryOrderList = value;
                RaisePropertyChanged("TUHistoryOrderList");
            }
        }

        /// <summary>
        /// 顾客类型
        /// </summary>
        private string _CustomType;

        /// <summary>
        /// 顾客类型
        /// </summary>
        public string CustomType
        {
            get { return _CustomType; }
            set
            {
                _CustomType = value;
                RaisePropertyChanged("CustomType");
            }
        }

        /// <summary>
        /// 图片
        /// </summary>
        private BitmapImage _ImageSource;

        /// <summary>
        /// 图片
        /// </summary>
        public BitmapImage ImageSource
        {
            get { return _ImageSource; }
            set
            {
                _ImageSource = value;
                RaisePropertyChanged("ImageSource");
            }
        }


        public RingScreenResourceVm(string phonenum)
        {
            Refresh(phonenum);
        }

        private void Refresh(string phonenum)
        {
            string lastPhone=null;
            decimal? SumConsume = 0;
            if (!string.IsNullOrWhiteSpace(phonenum))
            {
                // Keeps only the last 11 characters: "+8612345678901" (14 chars) becomes
                // "12345678901", while a number of 11 or fewer characters is used as is.
                lastPhone = phonenum.Length > 11
                    ? phonenum.Substring(phonenum.Length - 11)
                    : phonenum;
                TUGuest = UserConnect.SearchUGuestByPhone(new TUGuest { Mobile = lastPhone }).FirstOrDefault();
            }
            // TUGuest is still null here for a blank number or when nothing matched, so both cases
            // take the new-guest branch.
            if (TUGuest != null)
            {
                TUGuest.Mobile = lastPhone;
                TUGuest.CardNo = TUGuest.CardNo ?? "无";
                TUGuest.TypeName = TUGuest.TypeName ?? "无";
                TUGuest.RemainPoint = TUGuest.RemainPoint ?? 0;
                // A balance gains the 元 suffix, so 150 becomes "150元"; without one the text is a
                // plain "0" with no unit.
                TUGuest.RemainMoney = TUGuest.Overage.HasValue ? TUGuest.Overage.ToString() + "元" : "0";
                TUGuest.ConsumeCount = 0;
                // History is searched by the guest's Name, not by phone, so the count and the
                // total cover whatever orders come back for that name.
                TUHistoryOrderList = UserConnect.SearchUHistoryOrderByPhone(new TUHistoryOrderByPhone { Name = TUGuest.Name });
                TUGuest.ConsumeCount = TUHistoryOrderList.ToList().Count();
                // Must run after ConsumeCount is set, because its third case tests ConsumeCount >
                // 0.
                ConvertCustomType();
                TUHistoryOrderList.ToList().ForEach(x =>
                {
                    // Null amounts are skipped and the sum starts at 0, so SumConsume never
                    // becomes null and .Value below cannot throw; orders of 120, null and 80 give
                    // "￥200".
                    if (x.SumConsume != null) SumConsume = SumConsume + x.SumConsume;
                });
                TUGuest.ConsumeMoney = "￥" + SumConsume.Value;
            }
            else
            {
                TUGuest = new TUGuestByPhone();
                TUGuest.Mobile = phonenum;
                // The raw number is kept unless the trimmed one starts with "1": "12345678901234"
                // trims to "45678901234", which fails that test, so all 14 characters are shown.
                if (lastPhone != null && lastPhone.StartsWith("1"))
                {
                    TUGuest.Mobile = lastPhone;
                }
                CustomType = "新客";
                ImageSource =
                    new BitmapImage(
                        new Uri(
                            "pack://application:,,,/ExView/Image/新客.png",
                            UriKind.Absolute));
            }
        }

        /// <summary>
        /// Takes the first category that matches, in order: blacklisted (Black == 1), then checked
        /// in (IsCheckin not blank), then repeat customer (ConsumeCount &gt; 0), else new. The
        /// repeat label uses an image file named differently from the label.
        /// </summary>
        private void ConvertCustomType()
        {
            if (TUGuest.Black == 1)
            {
                CustomType = "黑名单";
                ImageSource =
                    new BitmapImage(
                        new Uri(
                            "pack://application:,,,/ExView/Image/黑名单.png",
                            UriKind.Absolute));
            }
            else if (!string.IsNullOrWhiteSpace(TUGuest.IsCheckin))
            {
                CustomType = "在住";
                ImageSource =
                    new BitmapImage(
                        new Uri(
                            "pack://application:,,,/ExView/Image/在住.png",
                            UriKind.Absolute));
            }
            else if (TUGuest.ConsumeCount > 0)
            {
                CustomType = "贵宾";
                ImageSource =
                    new BitmapImage(
                        new Uri(
                            "pack://application:,,,/ExView/Image/熟客.png",
                            UriKind.Absolute));
            }
            else
            {
                CustomType = "新客";
                ImageSource =
                    new BitmapImage(
                        new Uri(
                            "pack://application:,,,/ExView/Image/新客.png",
                            UriKind.Absolute));
            }
        }
    }
}
