/*
 * Hosts a window for editing several guest records at once: the constructor builds a
 * BatchAlterGuestModel from the given relano and room state and binds it as the DataContext. Two
 * string messages on the shared messenger drive the window. One closes it, and the other moves the
 * grid selection to the next row. Row selection changes are passed to the model, and a sex picked
 * in a row's combo box is written straight into that row's guest entity. The model's timer is
 * stopped both by the cancel button and by the Closed event.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using GuestInformation.ViewModel;
using Model;
using Model.UserModels;
using Telerik.Windows.Controls;

#endregion

namespace GuestInformation.View
{
    /// <summary>
    /// BatchAlterGuestInfo.xaml 的交互逻辑
    /// </summary>
    public partial class BatchAlterGuestInfo
    {
        #region Field

        /// <summary>
        /// Created once in the constructor and used as the binding source; every handler below
        /// works through it.
        /// </summary>
        private BatchAlterGuestModel batchAlterGuestModel;

        #endregion

        #region 构造函数

        public BatchAlterGuestInfo(string relano, RoomMaxStateModel roomstate)
        {
            InitializeComponent();
            batchAlterGuestModel = new BatchAlterGuestModel(relano, roomstate);
            DataContext = batchAlterGuestModel;
            // Both handlers receive every string sent on the default messenger and each acts only
            // on its own token, so other strings have no effect here.
            Messenger.Default.Register<string>(this, paraSring =>
                                                         {
                                                             if (paraSring == "CloseBatchAlterGuestInfo")
                                                             {
                                                                     Close();
                                                             }
                                                         });
            Messenger.Default.Register<string>(this, paraString =>
                                                         {
                                                             if (paraString == "AutoChangeRow")
                                                             {
                                                                 MoveToNextRecord();
                                                             }
                                                         }
                                               );
        }

        #endregion

        #region Event

        /// <summary>
        /// 取消窗口
        /// </summary>
        private void btn_CancelClick(object sender, RoutedEventArgs e)
        {
            batchAlterGuestModel.StopTimerBeforeClosed();
            Close();
        }

        //跳转到下条记录
        private void MoveToNextRecord()
        {
            // Invoke runs the grid work on the UI thread and waits for it, so the AutoChangeRow
            // message may come from another thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
                                                        {
                                                            int index;

                                                            // With no selection the index is -1, so the first
                                                            // row is chosen. With 3 rows and row 1 selected, row
                                                            // 2 becomes selected; with row 2 (the last)
                                                            // selected, nothing changes. An empty grid also
                                                            // returns, since -1 equals 0 - 1.
                                                            if (DataGrid1.SelectedItem == null)
                                                                index = -1;
                                                            else
                                                                index = DataGrid1.Items.IndexOf(DataGrid1.SelectedItem);

                                                            if (index == DataGrid1.Items.Count - 1)
                                                                return;
                                                            DataGrid1.SelectedItem = DataGrid1.Items[index + 1];
                                                            DataGrid1.Focus();
                                                        })
                                                  );
        }

        /// <summary>
        /// 选中更改
        /// </summary>
        private void GuestInfoChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // The model reads the current selection itself; this handler passes nothing along.
            batchAlterGuestModel.AddSelectedToList();
        }

        /// <summary>
        /// 列表性别更改
        /// </summary>
        private void SelectedSex_btnClick(object sender, SelectionChangedEventArgs e)
        {
            // Only combo box events inside a row count; a cleared selection with no added item
            // is ignored.
            if (e.OriginalSource is Telerik.Windows.Controls.RadComboBox && e.AddedItems.Count > 0)
            {
                // The combo box sits inside a grid row, so the row is found by walking up its
                // parents; the row's Item is its bound guest data.
                var objParent =
                    ((FrameworkElement) e.OriginalSource).ParentOfType<Telerik.Windows.Controls.GridView.GridViewRow>();
                if (objParent == null) return;
                var acct = (objParent.Item as Model.Common.TuGuestRoomInfo);
                var sex = e.AddedItems[0] as SexModel;
                if (acct == null || sex == null) return;
                // The chosen SexModel's Id is converted to a short before it is stored on the
                // guest.
                acct.TuGuestRoom.TuGuest.Sex = Convert.ToInt16(sex.Id);
            }
        }

        /// <summary>
        /// 窗体关闭时动作
        /// </summary>
        private void RadWindow_Closed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            // Covers closes that bypass the cancel button, such as the close message, so the timer
            // is stopped on every route out.
            batchAlterGuestModel.StopTimerBeforeClosed();
        }

        #endregion
    }
}
