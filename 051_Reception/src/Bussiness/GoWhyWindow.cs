/*
 * Edits the go-why remark on an order relation in a window owned by the main window. GoWhyVM holds
 * both the relation and the edited text. On OK the text is copied into the relation and saved
 * through the hotel service. If the save reports success and the text changed, a check-in log
 * entry with the old and new text is written before the window closes.
 */
using MELREVIO.Client.Services;
using Reception.ViewModel;
using Common;
using log4net;
using System;
using System.Windows;
using Telerik.Windows.Controls;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using System.Windows.Controls;

namespace Reception.Bussiness
{
    /// <summary>
    /// GoWhyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GoWhyWindow : RadWindow
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(GoWhyWindow));
        private GoWhyVM _vm;

        public GoWhyWindow(MELREVIO.Server.Models.User.TUOrderRela uOrderRela)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            _vm = new GoWhyVM(uOrderRela);
            this.DataContext = _vm;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // A blank or whitespace-only remark does nothing and leaves the window open.
            if (!string.IsNullOrWhiteSpace(_vm.GoWhy))
            {
                //记录修改操作需要
                string oldremark = _vm.UOrderRela.GoWhy;

                // The relation is changed before the save, so if the service replies with anything
                // but its success string the window stays open and the relation already carries
                // the new text.
                _vm.UOrderRela.GoWhy = _vm.GoWhy;
                try
                {
                    if (ServiceConnect.HotelConnect.SaveGoInvoicByOrderRela(_vm.UOrderRela) == "成功")
                    {
                        if (oldremark!=_vm.GoWhy)
                        {
                            WriteModifyRemarkLogs(_vm.UOrderRela, oldremark);
                        }
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Service errors are logged and shown, and the window stays open.
                    log.Error(ex.Message, ex);
                    CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = ex.Message });
                }
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 修改走结备注增加日志
        /// </summary>
        public void WriteModifyRemarkLogs(TUOrderRela item,string oldremark)
        {
            // The entry takes the creator, IP and hotel code from the current user and records the
            // old and new remark in BusinessDetail.
            ServiceConnect.UserConnect.SaveUCheckInLog(new TUCheckInLog()
            {
                OrderNo = item.OrderNo,
                Creater = ((THUser)User.GetUser()).Name,
                CreateTime = DateTime.Now,
                Ip = ((THUser)User.GetUser()).Ip,
                Name = item.Name,
                RoomNo = item.Roomn,
                BusinessType = "Y6-8",
                HotelCode = ((THUser)User.GetUser()).HotelCode,
                Bigbusinesstype = "Y6",
                BusinessDetail = string.Format("其他:(修改走结备注:由 {0} 修改为 {1})", oldremark, item.GoWhy)
            });
        }
    }
}
