/*
 * Loads the hotel's three time periods (morning, afternoon, evening) into six start/end time
 * pickers and saves edits back in one list update. Init fetches the list once and keeps the three
 * entries in fields. The save handler changes those entries in place before sending hrList. The
 * SelectionChanged handlers clamp each picker between its neighbours, keeping ATime1 ≤ ATime2 ≤
 * PTime1 ≤ PTime2 ≤ NTime1 ≤ NTime2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using static Common.Event.CustomShowMessage;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;

namespace ConferenceManage.View
{
    /// <summary>
    /// ConferenceTimeView.xaml 的交互逻辑
    /// </summary>
    public partial class ConferenceTimeView : UserControl
    {
        //上午
        THTimeDuring sw = null;
        //下午
        THTimeDuring xw = null;
        //晚上
        THTimeDuring ws = null;
        public ConferenceTimeView()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// sw, xw and ws point into this list, so sending hrList sends their edited values.
        /// </summary>
        List<THTimeDuring> hrList = new List<THTimeDuring>();
        private void Init()
        {
            // Requests the DuringType 1 entries for the current user's hotel.
            hrList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHTimeDuring(new THTimeDuring() { HotelCode = User.GetHotel().HotelCode, DuringType = 1 });
            // Exactly three entries are expected. Any other count shows the data error message and
            // leaves sw, xw and ws null.
            if (hrList.Count == 3)
            {
                // Each period is found by its fixed DuringCode. A missing code leaves its pickers
                // empty and its field null.
                sw = hrList.Where(x => x.DuringCode == "HYS0001").FirstOrDefault();
                if (sw != null)
                {
                    ATime1.SelectedValue = sw.DuringStart;
                    ATime2.SelectedValue = sw.DuringEnd;
                }
                xw = hrList.Where(x => x.DuringCode == "HYS0002").FirstOrDefault();
                if (xw != null)
                {
                    PTime1.SelectedValue = xw.DuringStart;
                    PTime2.SelectedValue = xw.DuringEnd;
                }
                ws = hrList.Where(x => x.DuringCode == "HYS0003").FirstOrDefault();
                if (ws != null)
                {
                    NTime1.SelectedValue = ws.DuringStart;
                    NTime2.SelectedValue = ws.DuringEnd;
                }
            }
            else
            {
                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "系统数据异常!" });
            }


        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Any empty picker stops the save with the empty-time message.
            if (ATime1.SelectedValue == null ||
                 ATime2.SelectedValue == null ||
                 PTime1.SelectedValue == null ||
                 PTime2.SelectedValue == null ||
                 NTime1.SelectedValue == null ||
                 NTime2.SelectedValue == null)
            {
                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "时间不能为空!" });
                return;
            }
            try
            {
                // Only the time of day matters: each TimeSpan is added to this fixed base date, so
                // a picker at 09:30 is stored as 09:30 on that date.
                DateTime dt = new DateTime(1970, 1, 1);
                // If Init did not find an entry, its field is null and this throws into the catch,
                // which shows the failure message and sends nothing.
                sw.DuringStart = dt.Add(ATime1.SelectedTime.Value);
                sw.DuringEnd = dt.Add(ATime2.SelectedTime.Value);
                xw.DuringStart = dt.Add(PTime1.SelectedTime.Value);
                xw.DuringEnd = dt.Add(PTime2.SelectedTime.Value);
                ws.DuringStart = dt.Add(NTime1.SelectedTime.Value);
                ws.DuringEnd = dt.Add(NTime2.SelectedTime.Value);
                // The whole list goes in one call, and the success message shows only if that call
                // returns without throwing.
                MELREVIO.Client.Services.ServiceConnect.HotelConnect.UpdateHTimeDuringList(hrList);
                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "保存成功!" });
            }
            catch (System.Exception)
            {

                ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs() { Message = "保存失败!" });
            }
            


        }

        #region 合法性检测 上
        /// <summary>
        /// Every handler skips events with nothing removed, such as the first value set in Init.
        /// Here a start later than its end is pulled back to the end.
        /// </summary>
        private void ATime1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (ATime1.SelectedTime > ATime2.SelectedTime)
                {
                    ATime1.SelectedTime = ATime2.SelectedTime;
                }
            }
        }
        /// <summary>
        /// Keeps the morning end between the morning start and the afternoon start; for example,
        /// 13:00 with PTime1 at 12:00 becomes 12:00. If either side is null, the comparison is
        /// false and nothing is clamped.
        /// </summary>
        private void ATime2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (ATime2.SelectedTime < ATime1.SelectedTime)
                {
                    ATime2.SelectedTime = ATime1.SelectedTime;
                }
                if (ATime2.SelectedTime > PTime1.SelectedTime)
                {
                    ATime2.SelectedTime = PTime1.SelectedTime;
                }
            }
            
        }
        #endregion
        #region 合法性检测 下
        /// <summary>
        /// The afternoon start is held between the morning end and the afternoon end.
        /// </summary>
        private void PTime1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (PTime1.SelectedTime < ATime2.SelectedTime)
                {
                    PTime1.SelectedTime = ATime2.SelectedTime;
                }
                if (PTime1.SelectedTime > PTime2.SelectedTime)
                {
                    PTime1.SelectedTime = PTime2.SelectedTime;
                }
            }
            
        }
        /// <summary>
        /// The afternoon end stays between the afternoon start and the evening start.
        /// </summary>
        private void PTime2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (PTime2.SelectedTime < PTime1.SelectedTime)
                {
                    PTime2.SelectedTime = PTime1.SelectedTime;
                }
                if (PTime2.SelectedTime > NTime1.SelectedTime)
                {
                    PTime2.SelectedTime = NTime1.SelectedTime;
                }
            }
            

        }
        #endregion
        #region 合法性检测 晚
        /// <summary>
        /// The evening start stays between the afternoon end and the evening end.
        /// </summary>
        private void NTime1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (NTime1.SelectedTime < PTime2.SelectedTime)
                {
                    NTime1.SelectedTime = PTime2.SelectedTime;
                }
                if (NTime1.SelectedTime > NTime2.SelectedTime)
                {
                    NTime1.SelectedTime = NTime2.SelectedTime;
                }
            }
            
        }
        /// <summary>
        /// The evening end has no upper bound; it is only raised to the evening start.
        /// </summary>
        private void NTime2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (NTime2.SelectedTime < NTime1.SelectedTime)
                {
                    NTime2.SelectedTime = NTime1.SelectedTime;
                }
            }
           

        }
        #endregion
    }
}
