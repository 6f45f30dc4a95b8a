/*
 * Code-behind for a grid of forward prices, one row per unit and room type and one column per
 * date. The constructor creates the view model, makes it the DataContext, and subscribes to its
 * property changes, so each ForwardPriceList change schedules Init to rebuild the columns. Init
 * adds four fixed columns, two of them hidden key columns, then one template column per DateList
 * entry; every cell's TextBlock gets the double-click handler. Month change, batch setting, Enter
 * in the unit-name box, page change and a confirmed price dialog all call vm.search with the same
 * mode and page-size arguments. The grid is rebuilt only when the view model raises a
 * ForwardPriceList change.
 */
using System;
using CustomerManagement.ViewModel;
using Telerik.Windows.Controls.GridView;
using Common;
using Common.Control;

namespace CustomerManagement.View
{
    /// <summary>
    /// View for show unit forward price setting.
    /// </summary>
    public partial class UnitForwardPriceSetting 
    {
        #region Event Handler
        /// <summary>
        /// Handler for display price.
        /// </summary>
        private event System.Windows.Input.MouseButtonEventHandler txtMouseDown;

        #endregion
       
        #region Field

        /// <summary>
        /// Created in the constructor; the handlers still check it for null before use.
        /// </summary>
        private UnitForwardPriceSettingVM vm;

        #endregion
        
        #region Public Method

        /// <summary>
        /// Initializes a new instance of the UnitForwardPriceSetting class.
        /// </summary>
        public UnitForwardPriceSetting()
        {
            InitializeComponent();
            //Handler for display price
            txtMouseDown += new System.Windows.Input.MouseButtonEventHandler(ChangePrice_PreviewMouseDown);
            vm = new UnitForwardPriceSettingVM();
            this.DataContext = vm;
            // 补写：首次提交无处调用 Init；查询后 ForwardPriceList 换新（在后台线程），按所选月份的日期重建价格列
            vm.PropertyChanged += (s, e) =>
            {
                // The match is on the literal property name, so renaming the view model property
                // would stop the grid from rebuilding.
                if (e.PropertyName == "ForwardPriceList")
                    Dispatcher.BeginInvoke(new Action(Init));
            };
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Init the price datatable.
        /// </summary>
        private void Init()
        {
            if (vm != null)
            {
                // Init can run many times, so the old columns are removed first; otherwise every
                // rebuild would add another full set.
                ContentGridView.Columns.Clear();
                Telerik.Windows.Controls.GridViewDataColumn column1 = new Telerik.Windows.Controls.GridViewDataColumn();
                column1.Header = "单位类型";
                column1.Width = 100;
                // The "[name]" path binds through an indexer, so each row item must expose
                // string-keyed access; the double-click handler reads SelectedForwardPrice["code"]
                // the same way.
                column1.DataMemberBinding = new System.Windows.Data.Binding("[name]");//列绑定model的属性名
                column1.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                column1.TextAlignment = System.Windows.TextAlignment.Center;
                this.ContentGridView.Columns.Add(column1);
                Telerik.Windows.Controls.GridViewDataColumn column2 = new Telerik.Windows.Controls.GridViewDataColumn();
                column2.Header = "房型";
                column2.Width = 80;
                column2.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                column2.DataMemberBinding = new System.Windows.Data.Binding("[room_type_title]");//列绑定model的属性名
                column2.TextAlignment = System.Windows.TextAlignment.Center;
                this.ContentGridView.Columns.Add(column2);

                Telerik.Windows.Controls.GridViewDataColumn column4 = new Telerik.Windows.Controls.GridViewDataColumn();
                column4.Width = 80;
                column4.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                column4.DataMemberBinding = new System.Windows.Data.Binding("[code]");//列绑定model的属性名
                // Hidden, but kept in the grid; the double-click handler reads code and
                // room_type_code from the selected row rather than from these columns.
                column4.IsVisible = false;
                column4.TextAlignment = System.Windows.TextAlignment.Center;
                this.ContentGridView.Columns.Add(column4);
                Telerik.Windows.Controls.GridViewDataColumn column6 = new Telerik.Windows.Controls.GridViewDataColumn();
                column6.Width = 80;
                column6.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                column6.DataMemberBinding = new System.Windows.Data.Binding("[room_type_code]");//列绑定model的属性名
                column6.TextAlignment = System.Windows.TextAlignment.Center;
                column6.IsVisible = false;
                this.ContentGridView.Columns.Add(column6);

                // DateList is read immediately after this call, so the date columns follow
                // whatever ChangeDateColumn leaves in DateList.
                vm.ChangeDateColumn();
                //Add table's coloums
                foreach (UnitForwardPriceSettingVM.DateInfo info in vm.DateList)
                {
                    Telerik.Windows.Controls.GridViewDataColumn column = new Telerik.Windows.Controls.GridViewDataColumn();
                    
                    System.Windows.DataTemplate dataTemplate = new System.Windows.DataTemplate();
                    System.Windows.FrameworkElementFactory texttt = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                    // Each date column binds to the row key equal to that date's DateForSql text,
                    // and does so two-way.
                    System.Windows.Data.Binding bind = new System.Windows.Data.Binding("[" + info.DateForSql + "]");
                    bind.Mode = System.Windows.Data.BindingMode.TwoWay;
                    // Hyphens are removed because they are not allowed in an element name; the
                    // name becomes "txt" followed by the remaining digits.
                    texttt.SetValue(System.Windows.Controls.TextBlock.NameProperty, "txt" + info.DateForSql.Replace("-", ""));
                    texttt.SetValue(System.Windows.Controls.TextBlock.TextAlignmentProperty, System.Windows.TextAlignment.Center);
                    texttt.SetValue(System.Windows.Controls.TextBlock.TextProperty, bind);
                    //设置宽度
                    texttt.SetValue(System.Windows.Controls.TextBlock.WidthProperty, (double)80);
                    // Every cell raises the handler stored in txtMouseDown on the bubbling
                    // MouseLeftButtonDown event.
                    texttt.AddHandler(System.Windows.UIElement.MouseLeftButtonDownEvent, txtMouseDown);
                    dataTemplate.VisualTree = texttt;
                    // Sealing makes the template read-only; nothing may be set on it after this
                    // point.
                    dataTemplate.Seal();
                    //设置列模板
                    column.CellTemplate = dataTemplate;
                    
                    // The header is display text; the double-click handler maps it back to
                    // DateForSql by header match, so DateForDisplay values need to be unique
                    // within DateList.
                    column.Header = info.DateForDisplay;
                    column.Width = 80;
                    column.HeaderTextAlignment = System.Windows.TextAlignment.Center;
                    column.TextAlignment = System.Windows.TextAlignment.Center;
                    this.ContentGridView.Columns.Add(column);
                }
                //Load the forwardpricelist
                ContentGridView.ItemsSource = vm.ForwardPriceList;
                // Set after ItemsSource so the selection is restored against the new rows.
                ContentGridView.SelectedItem = vm.SelectedForwardPrice;
            }
        }

        /// <summary>
        /// Open the window to modify the price by all dates.
        /// </summary>
        /// <param name="sender">sender from textblock temple.</param>
        /// <param name="e">The event args.</param>
        private void ChangePrice_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only the second click of a double-click acts; single clicks do nothing here.
            if (e.ClickCount == 2)
            {
                System.Windows.Controls.TextBlock txt = sender as System.Windows.Controls.TextBlock;
                // The unit and room-type data come from the view model's selected row; only the
                // old price comes from the clicked TextBlock.
                if (vm.SelectedForwardPrice != null)
                {
                    string id = vm.SelectedForwardPrice["code"].ToString();
                    string typeid = vm.SelectedForwardPrice["room_type_code"].ToString();
                    string name = vm.SelectedForwardPrice["name"].ToString();
                    string typetitle = vm.SelectedForwardPrice["room_type_title"].ToString();
                    // A blank cell means no price yet and gives a null OldPrice; other text goes
                    // through Convert.ToDecimal using the current culture.
                    decimal? oldprice = string.IsNullOrWhiteSpace(txt.Text) ? null : (decimal?)Convert.ToDecimal(txt.Text);
                    // Only date cells carry this handler, so the current column's header is a
                    // display date.
                    string tt = ContentGridView.CurrentColumn.Header.ToString();
                    // Translates the display header back to the SQL date; if nothing matches, tt
                    // keeps the display text and that text is parsed instead.
                    foreach (UnitForwardPriceSettingVM.DateInfo info in vm.DateList)
                    {
                        if (info.DateForDisplay == tt)
                        {
                            tt = info.DateForSql;
                            break;
                        }
                    }
                    //arrange price infomation
                    DateTime tttt = Convert.ToDateTime(tt);
                    
                    MELREVIO.Server.NewModel.Hotel.THForwardPriceUnit model = new MELREVIO.Server.NewModel.Hotel.THForwardPriceUnit
                     {
                         Date = tttt,
                         RoomTypeCode = typeid,
                         UnitCode = id,
                         OldPrice = oldprice,
                         LastModTime = System.DateTime.Now,
                         LastModPerson = ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).UserId,
                         Week = Convert.ToInt16(tttt.DayOfWeek),
                         RoomTypeName = typetitle,
                         UnitName = name
                     };
                    //open window
                    ChildWindow.SettingPrice detail = new ChildWindow.SettingPrice(2, model);
                    detail.ShowDialog();
                    // The grid is reloaded only when the dialog reports confirmation; cancelling
                    // leaves the current rows as they are.
                    if (detail.confirmflag)
                    {
                        // The row count requested is Pagesize times Roomcount; for example, 10 and
                        // 3 request 30 rows.
                        vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
                    }
                }
            }
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// The event of select different month.
        /// </summary>
        /// <param name="sender">sender from selectmonth.</param>
        /// <param name="e">The event args.</param>
        private void SelectMonth_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (vm != null)
            {
                // Selection changes can leave no month selected; no search runs then.
                if (this.SelectMonth.SelectedItem == null)
                {
                    return;
                }
                vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);

            }
        }


        /// <summary>
        /// Opens the batch price dialog and reloads the current page only when the dialog confirms.
        /// </summary>
        private void AddSettingPrice_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ChildWindow.UnitBatchPriceSetting setting = new ChildWindow.UnitBatchPriceSetting(2);
            setting.ShowDialog();
            if (setting.confirmflag)
            {
                vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }
        /// <summary>
        /// Show or hide the advanced query.
        /// </summary>
        /// <param name="sender">sender from the more button.</param>
        /// <param name="e">The event args.</param>
        private void Btn_AdQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // If the view model is missing, it is taken from DataContext and this click is used up
            // without toggling.
            if (vm == null)
            {
                vm = this.DataContext as UnitForwardPriceSettingVM;
                return;
            }
            vm.IsVisible = !vm.IsVisible;
            #region 对"更多"这个按钮重新赋值

            // The button label follows IsVisible, giving one text when the panel is open and the
            // other when it is closed.
            vm.IsRemark = vm.IsVisible == true ? "更多<<" : "更多>>";

            #endregion

            // Hiding the advanced panel clears the unit-name filter so it does not keep narrowing
            // later searches; no search is run here.
            if (!vm.IsVisible)
            {
                vm.UnitName = null;
            }

        }
        
        private void unitname_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key starts a search.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                if (vm == null)
                {
                    return;
                }
                vm.search(2, vm.IsVisible, DataPager.PageIndex, Constants.Pagesize * vm.Roomcount);
            }
        }
                /// <summary>
                /// Uses e.CurrentPageIndex, the page the event reports, rather than reading
                /// DataPager.PageIndex as the other handlers do.
                /// </summary>
                private void DataPager_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (vm == null)
            {
                vm = this.DataContext as UnitForwardPriceSettingVM;
                return;
            }
            vm.search(2, vm.IsVisible, e.CurrentPageIndex, Constants.Pagesize * vm.Roomcount);
        }

        #endregion
    }
}
