/*
 * Lists stored guest goods and lets staff add items, query them and record a pickup. Every query
 * reads the type and date list boxes and is skipped while either has no selection; the view model
 * then loads one page at the shared page size. Changing the type or pressing query resets the
 * pager to the start page. The pager event and the refresh after adding or receiving keep the
 * current page. Receiving an item checks authority, marks the item, prints a receipt and saves the
 * change before refreshing.
 */
namespace GuestInformation.View
{
    using Common;
    using Common.Control;
    using GuestInformation.ChildWindow;
    using GuestInformation.ViewModel;
    using MELREVIO.Client.Services.ServiceConnect;
    using Microsoft.Practices.ServiceLocation;
    using Model.UserModels;
    using PrintDocument;
    using PrintDocument.PrintModel;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;
    using MELREVIO.Server.Models.Hotel;
    using MELREVIO.Server.Models.User;
    public partial class GuestGoodsManagement
    {
        /// <summary>
        /// Fetched from the service locator by key; each handler falls back to the DataContext when
        /// it is null.
        /// </summary>
        private GuestGoodsManagementVM _vm;

        public GuestGoodsManagement()
        {
            InitializeComponent();
            _vm = ServiceLocator.Current.GetInstance<GuestGoodsManagementVM>("GuestGoodsManagementVM");
            DataContext = _vm;
        }

        /// <summary>
        /// Re-runs the query on the pager's current page and keeps the current IsInquiry mode, so
        /// the list reflects an added or received item.
        /// </summary>
        private void Renovate()
        {
            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            if (LBoxType.SelectedItem == null || LBoxDate.SelectedItem == null)
            {
                return;
            }
            var orderInquiryType = LBoxType.SelectedItem as OrderInquiryType;
            var orderInquiryDate = LBoxDate.SelectedItem as OrderInquiryDate;
            if (_vm != null)
                _vm.QueryGoodsBySelect(orderInquiryType, orderInquiryDate, DataPager1.PageIndex, Constants.Pagesize, _vm.IsInquiry);
        }
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            var winModify = new StoreGuestGoods
            {
                Owner = Application.Current.MainWindow
            };
            // ShowDialog blocks until the add dialog closes, so the refresh below runs only after
            // it is dismissed.
            winModify.ShowDialog();

            Renovate();
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void LBoxType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // No removed items means nothing was selected before, so no query runs for that
            // change.
            if (e.RemovedItems.Count == 0)
                return;

            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            if (LBoxType.SelectedItem == null || LBoxDate.SelectedItem == null)
            {
                return;
            }
            var orderInquiryType = LBoxType.SelectedItem as OrderInquiryType;
            var orderInquiryDate = LBoxDate.SelectedItem as OrderInquiryDate;
            // A new type starts again at the start page, so an old page index is not applied to a
            // different result set.
            DataPager1.PageIndex = Constants.PageIndex;
            if (_vm != null)
                _vm.QueryGoodsBySelect(orderInquiryType, orderInquiryDate, DataPager1.PageIndex, Constants.Pagesize, _vm.IsInquiry);
        }

        /// <summary>
        /// 查询更多
        /// </summary>
        private void QueryClick(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            if (LBoxType.SelectedItem == null || LBoxDate.SelectedItem == null)
            {
                return;
            }
            var orderInquiryType = LBoxType.SelectedItem as OrderInquiryType;
            var orderInquiryDate = LBoxDate.SelectedItem as OrderInquiryDate;
            DataPager1.PageIndex = Constants.PageIndex;
            if (_vm != null)
                _vm.QueryGoodsBySelect(orderInquiryType, orderInquiryDate, Constants.PageIndex, Constants.Pagesize, true);
        }

        /// <summary>
        /// 查询
        /// </summary>
        private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            if (LBoxType.SelectedItem == null || LBoxDate.SelectedItem == null)
            {
                return;
            }
            var orderInquiryType = LBoxType.SelectedItem as OrderInquiryType;
            var orderInquiryDate = LBoxDate.SelectedItem as OrderInquiryDate;
            if (_vm != null)
                _vm.QueryGoodsBySelect(orderInquiryType, orderInquiryDate, e.CurrentPageIndex, Constants.Pagesize, _vm.IsInquiry);
        }

        /// <summary>
        /// 领取
        /// </summary>
        private void BtnGet_Click(object sender, RoutedEventArgs e)
        {
            // Without this authority the click stops here and the item is left unreceived.
            if (!User.VerifyAuthority(Constants.QTYY0048))
                return;

            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            var btn = sender as RadButton;
            if (btn == null)
                return;
            var model = btn.DataContext as GuestsGoodsManagementModel;
            if (model == null)
                return;
              // One timestamp feeds both the stored ReceiveTime and the printed receipt, so the
              // record and the receipt agree; the receipt shows it only to the minute.
              var time=  DateTime.Now;
            model.AIsReceive = false;
            model.IsReceive = 1;
            model.ReceiveTime = time;
            model.ReceiveOperator = User.GetUser().UserId;
            // The receipt shows the operator's name while the record stores the user id. The hotel
            // name comes from a lookup by the item's HotelCode.
            var guestGoodsReceiveModel = new GuestGoodsReceiveModel
                                             {
                                                 Operator = User.GetUser().Name,
                                                 Time = time.ToString("yyyy-MM-dd HH:mm"),
                                                 Item =model.GoogsName+ "("+model.TypeName+")",
                                                 Mobile = model.Mobile,
                                                 Remark =model.Remark,
                                                 RoomNo = model.RoomNo,
                                                 Name = model.GuestName,
                                                 HotelName=ServiceConnect.HotelConnect.SearchHHotel(new THHotel{HotelCode=model.HotelCode}).FirstOrDefault().Name,
                                                 InvoiceName="物品领取单",
                                                 DocName="GuestGoodsReceiveDoc",
                                                CanPrint = 2
                                             };
            // The receipt is printed before the update is sent, and the list is then refreshed on
            // the current page.
            CommonPrintNew.Print(guestGoodsReceiveModel);
            ServiceConnect.UserConnect.UpdateUGuestsGoods(new TUGuestsGoodsManagement(), model);
            Renovate();
        }

        /// <summary>
        /// 查询更多
        /// </summary>

        private void More_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = DataContext as GuestGoodsManagementVM;
            if (_vm != null)
                _vm.IsInquiry = !_vm.IsInquiry;
            if (_vm != null)
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
            // Closing the extended query clears its five filter fields: goods name, guest name,
            // room number, start time and end time.
            if (_vm != null && _vm.IsInquiry == false)
            {
                _vm.GoodsName = null;
                _vm.GuestName = null;
                _vm.Roomno = null;
                _vm.StartTime = null;
                _vm.EndTime = null;
            }
        }
    }
}
