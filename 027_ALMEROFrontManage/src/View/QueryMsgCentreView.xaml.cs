/*
 * Code-behind for the message-centre window. It creates a QueryMsgCentreVM, sets it as
 * DataContext, and reloads page 1 whenever one of the three filter lists really changes; the pager
 * reloads the page it reports. A hyperlink in a message row opens the linked order's detail
 * dialog, and the handle button passes that row's YUMsg to ExecHandleMsg.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// Interaction logic for QueryMsgCentreView.xaml
    /// </summary>
    public partial class QueryMsgCentreView : MahApps.Metro.Controls.MetroWindow
    {

        #region 全局属性
        //消息中心视图模型
        public QueryMsgCentreVM _VM;
         #endregion

        public QueryMsgCentreView()
        {
            InitializeComponent();
            _VM = new QueryMsgCentreVM();
            // The main window owns this window, which keeps it above the main window.
            this.Owner = Application.Current.MainWindow;
            this.DataContext = _VM;
        }

        private void ReminderTimeBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        private void StateListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        private void MsgTypeListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        //查看订单详情
        private void OrderNoLink_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (e.OriginalSource is Hyperlink)
            {
                //如果是桌台开台消息，直接跳过不显示
                if (_VM.SelectYUMsg.SecondMsgType == (int)Enums.TableMsgTypeSecond.BPTableSetOnMsg)
                {
                    return;
                }

                //查询当前预订点击后的订单记录
                var order = _VM.GetReserveByOrederNo(_VM.SelectYUMsg.OrderNo);

                // The dining type passed to the dialog comes from the fetched order, not from a
                // filter on this window.
                var orderView = new ConfirmOrderDetailView(order, order.WxDiningType);
                orderView.Owner = Application.Current.MainWindow;
                orderView.ShowDialog();

            }
        }
        //处理
        private void BtnHandleMsg_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //处理mvvm的数据源丢失问题
            if (_VM == null)
                _VM = this.DataContext as QueryMsgCentreVM;

            var button = sender as Button;
            // A button whose text reads "已读" marks a message as already read, so nothing happens.
            // A missing sender also ends the handler here.
            if (button == null || button.Content.ToString() == "已读")
                return;

            // Each row's button inherits that row's YUMsg as its DataContext, which identifies the
            // message to handle.
            var rowItem = button.DataContext as YUMsg;
            if (rowItem == null)
                return;


            if (_VM == null)
                return;

            _VM.ExecHandleMsg(rowItem);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refresh(e.CurrentPageIndex);
        }
    }
}
