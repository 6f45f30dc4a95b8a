/*
 * Batch room-price change dialog. The six constructor arguments go straight to
 * BatchChangeRoomPriceVM, which becomes the DataContext. The window closes on its cancel button or
 * when the MVVM Light messenger delivers the string CloseBatchChangeRoomPriceWin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static Common.Event.CustomShowMessage;
using Common.Event;
using RoomManager.ViewModel;
using Model;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ChildWindow
{
    public partial class BatchChangeRoomPriceWindow : RadWindow
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        BatchChangeRoomPriceVM _VM;

        public BatchChangeRoomPriceWindow(string relaCode, string roomtype, string flag, string code, string checkintype,string roomPriceCode = null)
        {
            InitializeComponent();
            _VM = new BatchChangeRoomPriceVM(relaCode, roomtype, flag, code, checkintype, roomPriceCode);
            this.DataContext = _VM;
            CloseWin();
        }

        private void CloseWin()
        {
            // Every string sent through the default messenger reaches this handler, registered
            // under this window as recipient; only the exact close text acts.
            Messenger.Default.Register<string>(this, (MsgPush) =>
            {
                if (MsgPush == "CloseBatchChangeRoomPriceWin")
                {
                    this.Close();
                }
            });
        }
        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
