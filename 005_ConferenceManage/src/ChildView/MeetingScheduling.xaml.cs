/*
 * Code-behind for the meeting-arrangement dialog. It builds a MeetingSchedulingVM from earlier
 * meeting rows and a reservation, and exposes it through _VM so the caller can read the result
 * after ShowDialog returns. Save copies the view model's result into DialogResult and closes the
 * window only on success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ConferenceManage.ViewModel;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;
using Common;

namespace ConferenceManage.ChildView
{
    /// <summary>
    /// 会议安排
    /// </summary>
    public partial class MeetingScheduling : RadWindow
    {
        #region 公有成员
        /// <summary>
        /// The setter is private, so only the constructor assigns it. Callers read it after the
        /// dialog closes to get the arrangement that was entered.
        /// </summary>
        public MeetingSchedulingVM _VM { get; private set; }
        #endregion
        /// <summary>
        /// OriginData may be null, which means there is no earlier arrangement to start from.
        /// </summary>
        public MeetingScheduling(List<MeetingViewModel> OriginData, TUReserve yd_order, bool is_edit = false)
        {
            InitializeComponent();
            base.Owner = Application.Current.MainWindow;
            _VM = new MeetingSchedulingVM(OriginData, yd_order, is_edit);
            this.DataContext = _VM;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
                return;
            Boolean result = _VM.SaveData();
            // Callers such as DestineMeetingWindow check DialogResult == true before they apply
            // the arrangement, so a failed save reports false.
            this.DialogResult = result;
            if (result) this.Close();
        }

        #region 勾选同范围内容
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
        #endregion


    }
}
