/*
 * Edits three system settings: the data percentage, the account-switch shortcut key and the daily
 * data-migration time. The constructor loads the THSysConfig rows from the hotel service and fills
 * the text boxes, with 30, F8 and 09:00 as defaults. It matches the percentage and key by code and
 * the current user's hotel code, but the job time by code alone. Save_Click validates the boxes in
 * turn and stops at the first failure with a message. It then sends all three rows in one
 * UpdateHSysConfig call.
 */
using Backstage.ViewModel;
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Backstage.View
{
    /// <summary>
    /// DataPercent.xaml 的交互逻辑
    /// </summary>
    public partial class DataPercent : UserControl
    {
        public DataPercent()
        {
            InitializeComponent();
            string hotelcode = ((THUser)User.GetUser()).HotelCode;

            ObservableCollection<THSysConfig> syslist = ServiceConnect.HotelConnect.QuerySysConfig(new THSysConfig());

            var PercentageType = syslist.FirstOrDefault(x => x.Code == "DataPercentage" && x.HotelCode == hotelcode);   //参数代码  数据百分比类型
            var Percentagekey = syslist.FirstOrDefault(x => x.Code == "CutKey" && x.HotelCode == hotelcode);           //参数代码  切换账户快捷键
            var JobTime = syslist.FirstOrDefault(x => x.Code == "JobTime");           //参数代码  数据迁移时间

            //设置迁移时间
            if (JobTime == null)
            {
                txthour.Text = "09";
                txtminute.Text = "00";
            }
            else
            {
                // The stored value is expected in hour:minute form, as Save_Click writes it; the
                // part before the first colon goes to the hour box and the next part goes to the
                // minute box.
                var SplitStr = JobTime.Value.Split(':');
                txthour.Text = SplitStr[0].ToString();
                txtminute.Text = SplitStr[1].ToString();
            }

            txtpercent.Text = PercentageType == null ? "30" : PercentageType.Value;
            txtkey.Text = Percentagekey == null ? "F8" : Percentagekey.Value;
        }

        /// <summary>
        /// 数据百分比保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtpercent.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "百分比不允许为空！"
                });
                return;
            }

            int percent;
            // Accepts only whole numbers from 0 to 100 inclusive, so 100 passes while 101 or 3.5
            // fail here.
            if (!int.TryParse(txtpercent.Text, out percent) || percent < 0 || percent > 100)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "百分比在0-100之间！"
                });
                return;
            }

            if (string.IsNullOrEmpty(txtkey.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "快捷键不允许为空！"
                });
                return;
            }

            Key cutKey;
            // The text must parse as a System.Windows.Input.Key name, so F8 passes; this overload
            // of Enum.TryParse is case-sensitive, so f8 fails, and it also accepts a numeric
            // string as an enum value.
            if (!Enum.TryParse(txtkey.Text, out cutKey))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "请更换其他快捷键！"
                });
                return;
            }

            if (string.IsNullOrEmpty(txthour.Text) || string.IsNullOrEmpty(txtminute.Text))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "时间不允许为空！"
                });
                return;
            }

            int hour, minute;
            // Hour must be 0–23 and minute 0–59, but the text is saved as typed, so entering 9 and
            // 5 passes and is stored as 9:5.
            if (!int.TryParse(txthour.Text, out hour) || !int.TryParse(txtminute.Text, out minute) || hour < 0 || hour > 23 || minute < 0 || minute > 59)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "时间格式有误！"
                });
                return;
            }



            List<THSysConfig> paramList = new List<THSysConfig>();


            // The percentage and key rows carry the user's hotel code, matching how the
            // constructor looks them up; Islink records whether the hotel service reports the
            // chain version.
            THSysConfig Percentage = new THSysConfig
            {
                HotelCode = ((THUser)User.GetUser()).HotelCode,
                Code = "DataPercentage",
                Name = "数据百分比",
                Value = txtpercent.Text,
                Remark = "模拟百分比",
                Islink = ServiceConnect.HotelConnect.IsLinkHotelVesion() ? 1 : 0,
                IsVisible = "1"

            };

            THSysConfig KeyCut = new THSysConfig
            {
                HotelCode = ((THUser)User.GetUser()).HotelCode,
                Code = "CutKey",
                Name = "切换快捷键",
                Value = txtkey.Text,
                Remark = "切换模拟账自定义快捷键",
                Islink = ServiceConnect.HotelConnect.IsLinkHotelVesion() ? 1 : 0,
                IsVisible = "1"
            };


            // The job-time row has no HotelCode, in line with the constructor finding JobTime by
            // code alone.
            THSysConfig DataJobTime = new THSysConfig
            {
                Code = "JobTime",
                Name = "迁移时间",
                Value = txthour.Text + ":" + txtminute.Text,
                Remark = "数据迁移时间",
                Islink = ServiceConnect.HotelConnect.IsLinkHotelVesion() ? 1 : 0,
                IsVisible = "1"

            };


            paramList.Add(Percentage);
            paramList.Add(KeyCut);
            paramList.Add(DataJobTime);


            // The service's boolean result picks either the success or the error message; nothing
            // else on screen changes.
            if (ServiceConnect.HotelConnect.UpdateHSysConfig(paramList.ToArray()))
            {

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
            }
        }

    }
}
