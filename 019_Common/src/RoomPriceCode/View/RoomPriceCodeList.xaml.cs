/*
 * A list of price codes shown in a grid with one price column per room type, plus filter combos,
 * paging, and buttons to add, edit and reprice a code. Each row is a key-value map. Columns bind
 * through indexers such as "[price_code]", and the handlers read the row's "room_price_code"
 * entry. The grid's items and selection are bound to the view model, so every handler reads the
 * chosen row from SelectedForwardPrice. Each handler that opens a dialog reloads the list after it
 * closes, whatever the dialog did.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Common.RoomPriceCode.ViewModel;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Room;
using Telerik.Windows.Controls.GridView;
using Common.Event;

namespace Common.RoomPriceCode.View
{
    /// <summary>
    /// RoomPriceCodeList.xaml 的交互逻辑
    /// </summary>
    public partial class RoomPriceCodeList : UserControl
    {
        RoomPriceCodeListVM _vm = null;

        public RoomPriceCodeList()
        {
            InitializeComponent();
            // The view model must exist before Init runs, because Init reads its RoomTypeList to
            // build the columns and does nothing while _vm is null.
            _vm = new RoomPriceCodeListVM();
            this.DataContext = _vm;
            //动态添加列
            Init();
        }

        private void selection_changed(object sender, SelectionChangedEventArgs e)
        {
            // The list reloads only once all three filters (state, valid, checkinway) have a
            // selection, so a filter change during setup does not query with half the criteria.
            // Each reload goes back to Constants.PageIndex.
            if (this.state.SelectedItem == null || this.valid.SelectedItem == null || this.checkinway.SelectedItem == null)
            {
                return;
            }
            _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
        }

        private void DataPager_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // If no view model is held, it is taken from the DataContext and this page change
            // loads nothing.
            if (_vm == null)
            {
                _vm = this.DataContext as RoomPriceCodeListVM;
                return;
            }
            // Paging keeps the current filters and uses the page index carried by the event.
            _vm.LoadData(e.CurrentPageIndex, Constants.Pagesize);
        }

        private void Rb_changeprice_Click(object sender, RoutedEventArgs e)
        {
            var item = _vm.SelectedForwardPrice;
            if (item != null)
            {
                if (item.ContainsKey("room_price_code"))
                {
                    // The code taken from the selected row's "room_price_code" entry is passed to
                    // the reprice dialog. A selected row without that key opens nothing and shows
                    // no message.
                    ChangeRoomPriceCode changePriceCode = new ChangeRoomPriceCode(item["room_price_code"].ToString());
                    changePriceCode.ShowDialog();
                    _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "请选中需要变价的价格码"
                    });
                }), null);
            }
        }

        /// <summary>
        /// 动态添加列
        /// </summary>
        private void Init()
        {
            if (_vm != null)
            {
                // Clearing first means a second call rebuilds the columns instead of appending
                // duplicates.
                rgv_pricecode.Columns.Clear();
                //价格码标题
                GridViewHyperlinkColumn priceCode = new GridViewHyperlinkColumn();
                // The code and name columns are hyperlink columns. hyperlinkClicked tells them
                // apart by these exact header texts, so renaming a header here changes which
                // dialog a click opens.
                priceCode.Header = "价格码编码";
                priceCode.Width = new GridViewLength(20, GridViewLengthUnitType.Star);
                priceCode.DataMemberBinding = new System.Windows.Data.Binding("[price_code]");
                priceCode.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                priceCode.TextAlignment = System.Windows.TextAlignment.Center;
                priceCode.IsReadOnly = true;
                rgv_pricecode.Columns.Add(priceCode);

                GridViewHyperlinkColumn priceName = new GridViewHyperlinkColumn();
                priceName.Header = "价格码名称";
                priceName.Width = new GridViewLength(30, GridViewLengthUnitType.Star);
                priceName.DataMemberBinding = new System.Windows.Data.Binding("[price_name]");
                priceName.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                priceName.TextAlignment = System.Windows.TextAlignment.Center;
                priceName.IsReadOnly = true;
                rgv_pricecode.Columns.Add(priceName);

               
                GridViewDataColumn valid_time_start = new GridViewDataColumn();
                valid_time_start.Header = "开始时间";
                valid_time_start.Width = new GridViewLength(20, GridViewLengthUnitType.Star);
                valid_time_start.DataMemberBinding = new System.Windows.Data.Binding("[valid_time_start]");
                // The start and end dates are plain read-only data columns shown as yyyy-MM-dd, so
                // a click on them opens nothing.
                valid_time_start.DataFormatString = "yyyy-MM-dd";
                valid_time_start.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                valid_time_start.TextAlignment = System.Windows.TextAlignment.Left;
                valid_time_start.IsReadOnly = true;
                rgv_pricecode.Columns.Add(valid_time_start);

                GridViewDataColumn valid_time_end = new GridViewDataColumn();
                valid_time_end.Header = "结束时间";
                valid_time_end.Width = new GridViewLength(20, GridViewLengthUnitType.Star);
                valid_time_end.DataMemberBinding = new System.Windows.Data.Binding("[valid_time_end]");
                valid_time_end.DataFormatString = "yyyy-MM-dd";
                valid_time_end.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                valid_time_end.TextAlignment = System.Windows.TextAlignment.Left;
                valid_time_end.IsReadOnly = true;
                rgv_pricecode.Columns.Add(valid_time_end);

                // One hyperlink column is added per room type. Both the header and the row key are
                // the room-type title, so a row with 2 room types bound as "[Twin]" and "[Suite]"
                // gets those two columns. Titles must be unique, because clicks map a header back
                // to the first room type whose title matches.
                foreach (TRRoomType item in _vm.RoomTypeList)
                {
                    GridViewHyperlinkColumn common = new GridViewHyperlinkColumn();
                    common.Header = item.RoomTypeTitle;
                    common.Width = new GridViewLength(30, GridViewLengthUnitType.Star);
                    common.DataMemberBinding = new System.Windows.Data.Binding("[" + item.RoomTypeTitle + "]");
                    common.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                    common.TextAlignment = System.Windows.TextAlignment.Center;
                    common.IsReadOnly = true;
                    rgv_pricecode.Columns.Add(common);
                }

                // One handler on the grid catches the Click routed up from every hyperlink cell,
                // so no per-column wiring is needed.
                rgv_pricecode.AddHandler(Hyperlink.ClickEvent, new RoutedEventHandler(hyperlinkClicked));
                // 补写（更正）：原为一次性赋值 ItemsSource = _vm.ForwardPriceList、SelectedItem = _vm.SelectedForwardPrice；
                // 查询每次换一个新列表、选中行要回到视图模型（修改、变价、超链接都读 SelectedForwardPrice），故改为绑定
                rgv_pricecode.SetBinding(RadGridView.ItemsSourceProperty, new Binding("ForwardPriceList"));
                rgv_pricecode.SetBinding(RadGridView.SelectedItemProperty, new Binding("SelectedForwardPrice") { Mode = BindingMode.TwoWay });
            }
        }

        /// <summary>
        /// 超链接点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hyperlinkClicked(object sender, RoutedEventArgs e)
        {
            // The clicked row is selected and its cell made current before anything is read. This
            // is what moves the selection to the clicked row and makes CurrentColumn the clicked
            // column.
            var hyperlink = (e.OriginalSource as System.Windows.Documents.Hyperlink).Parent as Telerik.Windows.Controls.GridView.HyperlinkButton;
            var row = hyperlink.ParentOfType<GridViewRow>();
            row.IsSelected = true;//使超链接所在行为选中行
            //使所在单元格获得焦点
            var cell = hyperlink.ParentOfType<GridViewCell>();
            cell.IsCurrent = true;

            // The clicked column's header decides the action: a code or name header opens the
            // price-code settings, and any other header is treated as a room-type title.
            string headeritem = ((sender as Telerik.Windows.Controls.RadGridView).CurrentColumn.Header).ToString();

            var currentitem = _vm.SelectedForwardPrice;
            string priceCode = "";
            if (currentitem != null && currentitem.ContainsKey("room_price_code"))
            {
                priceCode = currentitem["room_price_code"].ToString();
            }

            if (headeritem == "价格码名称" || headeritem == "价格码编码")
            {
                // With no code on the selected row, a click on the code or name column opens
                // nothing, but the list is still reloaded.
                if (!string.IsNullOrEmpty(priceCode))
                {
                    // The flags passed here are (true, code, false), while the edit button passes
                    // (true, code, true) for the same code.
                    var show = new RoomPriceCodeSet(true, priceCode, false);
                    show.ShowDialog();
                }
            }
            else
            {
                // The room type is found by matching the column header to its title. It is passed
                // with the row's code, which may be an empty string, to the detail dialog.
                TRRoomType roomTypeItem = _vm.RoomTypeList.Where(x => x.RoomTypeTitle == headeritem).First();
                RoomPriceDetail detail = new RoomPriceDetail(priceCode, roomTypeItem);
                detail.ShowDialog();
            }
            _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
        }

        private void Btn_update_Click(object sender, RoutedEventArgs e)
        {
            var item = _vm.SelectedForwardPrice;
            if (item != null)
            {
                if (item.ContainsKey("room_price_code"))
                {
                    // The selected row's code opens the settings dialog, and the list reloads when
                    // it closes. A selected row without "room_price_code" does nothing.
                    var show = new RoomPriceCodeSet(true, item["room_price_code"].ToString(), true);
                    show.ShowDialog();
                    _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
                }
            }
            else
            {
                // With no selection, a message is shown through the application dispatcher instead
                // of opening a dialog.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                    {
                        Message = "请选中需要修改的价格码"
                    });
                }), null);
            }
        }

        private void Btn_add_Click(object sender, RoutedEventArgs e)
        {
            // No code is passed and the first flag is false, unlike editing. The list is reloaded
            // even if the dialog is closed without saving.
            var show = new RoomPriceCodeSet(false, null, true);
            show.ShowDialog();
            _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
        }

        private void Btn_search_Click(object sender, RoutedEventArgs e)
        {
            // A search always restarts from Constants.PageIndex with the current filters.
            _vm.LoadData(Constants.PageIndex, Constants.Pagesize);
        }
    }
}
