/*
 * Code-behind for the intermediary account book, queried by type, intermediary name and account
 * name. Query, type change and page change all read TypeList, TxtUnit and TxtAccName and call
 * QuerySelect. When a name is typed, it must first resolve through SearchUMedi to exactly one code
 * within the current hotel. Query and type change restart at Common.Constants.PageIndex, while
 * page change loads the requested page. Clicking an amount link in the grid loads settlement
 * entries for that row and shows them in AccountWindow, and a button toggles the advanced-query
 * panel and its label.
 */
using CustomerManagement.ChildWindow;
using CustomerManagement.ViewModel;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CustomerManagement.View
{
    /// <summary>
    /// 中介账本
    /// </summary>
    public partial class MediAccountBookView : UserControl
    {
        /// <summary>
        /// Created in the constructor; handlers fall back to DataContext only when it is null.
        /// </summary>
        MediAccountBookViewModel _VM;
        #region 构造函数
        public MediAccountBookView()
        {
            InitializeComponent();
            _VM = new MediAccountBookViewModel();
            this.DataContext = _VM;
        }
        #endregion
        #region 高级查询
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as MediAccountBookViewModel;
            }
            if (_VM != null)
            {
                // Flips the panel state, and the label then follows it: "更多<<" while expanded,
                // "更多>>" while collapsed.
                _VM.IsExtended = !_VM.IsExtended;
            }

            if (_VM != null)
            {
                _VM.IsTag = _VM.IsExtended ? "更多<<" : "更多>>";
            }

        }
        #endregion
        #region 换页事件
        /// <summary>
        /// 换页事件
        /// </summary>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as MediAccountBookViewModel;
            }

            // The page-change path does not check TypeList for a selection, so state may be null
            // here.
            OrderInquiryType state = TypeList.SelectedItem as OrderInquiryType;
            string unitCode = null;
            string unitname = TxtUnit.Text;
            if (!string.IsNullOrEmpty(unitname))
            {
                // The agent name is resolved to its code within the current hotel. Unless exactly
                // one agent matches, no query runs.
                var medis = ServiceConnect.UserConnect.SearchUMedi(new MELREVIO.Server.Models.User.TUMedi()
                {
                    HotelCode = Common.User.GetHotel().HotelCode,
                    MediName = unitname
                }).ToList();
                if (medis.Count != 1)
                {
                    MessageBox.Show("未找到唯一匹配的中介");
                    return;
                }
                unitCode = medis[0].MediCode;
            }

            string searchcontent = TxtAccName.Text;
            if (_VM != null)
            {
                // Uses the page index carried by the event, so the filters are applied to the page
                // the pager moved to.
                _VM.QuerySelect(state, unitCode, searchcontent, e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }
        #endregion
        #region 条目查看
        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // For clicks that come from neither a Hyperlink nor a RadButton, entity stays this new
            // empty instance.
            THAccountBook entity = new THAccountBook();
            if (e.OriginalSource is Hyperlink)
            {
                // The Hyperlink sits inside a HyperlinkButton. Selecting its row and making its
                // cell current means CurrentColumn below names the clicked column.
                HyperlinkButton _Hlbtn = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                GridViewRow gvrow = _Hlbtn.ParentOfType<GridViewRow>();
                gvrow.IsSelected = true;
                entity = (THAccountBook)gvrow.DataContext;
                _Hlbtn.ParentOfType<GridViewCell>().IsCurrent = true;
            }
            else if (e.OriginalSource is RadButton)
            {
                // A RadButton click only selects its row and opens no window.
                GridViewRow gvrow = (e.OriginalSource as RadButton).ParentOfType<GridViewRow>();
                gvrow.IsSelected = true;
                return;
            }
            object obj = (sender as RadGridView).CurrentColumn.Header;
            UnitInPara input = new UnitInPara();
            // The header text picks the query: the "挂账金额" column loads entries of business type
            // "YW-JS-GZ-ZJ" for this account book and hotel.
            if ("挂账金额".Equals(obj))
            {
                input.AccountBookCode = entity.AccountBookCode;
                input.BusinessType = "YW-JS-GZ-ZJ";
                input.HotelCode = entity.HotelCode;
                List<UnitResultPara> list = ServiceConnect.HotelConnect.SelectUnitSettleAccountList(input).ToList();
                AccountWindow accountW = new AccountWindow(list);
                accountW.ShowDialog();
            }
            else if ("结算金额".Equals(obj))
            {
                // The "结算金额" column needs two lookups, business types "YW-DWJS-" and "YW-JS-ZDY",
                // for the same account book.
                var ll = ServiceConnect.HotelConnect.SelectUnitSettleAccountList(new UnitInPara()
                    {
                        HotelCode = entity.HotelCode,
                        AccountBookCode = entity.AccountBookCode,
                        BusinessType = "YW-DWJS-"
                    });
                var list = ServiceConnect.HotelConnect.SelectUnitSettleAccountList(new UnitInPara()
                {
                    HotelCode = entity.HotelCode,
                    AccountBookCode = entity.AccountBookCode,
                    BusinessType = "YW-JS-ZDY"
                });
                // Union joins both results and drops repeats under the element type's equality
                // before the window shows them.
                AccountWindow accountW = new AccountWindow(ll.Union(list).ToList());
                accountW.ShowDialog();
            }
        }
        #endregion

        #region 查询事件
        private void QueryClick(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as MediAccountBookViewModel;
            }
            // Without a selected type no query runs.
            if (TypeList.SelectedItem == null)
            {
                return;
            }
            if (TypeList.SelectedItem == null)
            {
                return;
            }

            OrderInquiryType state = TypeList.SelectedItem as OrderInquiryType;
            string unitCode = null;
            string unitname = TxtUnit.Text;
            if (!string.IsNullOrEmpty(unitname))
            {
                // Same name resolution as in paging: zero or several matches show a message and
                // stop before any query.
                var medis = ServiceConnect.UserConnect.SearchUMedi(new MELREVIO.Server.Models.User.TUMedi()
                {
                    HotelCode = Common.User.GetHotel().HotelCode,
                    MediName = unitname
                }).ToList();
                if (medis.Count != 1)
                {
                    MessageBox.Show("未找到唯一匹配的中介");
                    return;
                }
                unitCode = medis[0].MediCode;
            }
            // A new query moves the pager back to the first page so it matches the page being
            // loaded.
            DataPager1.PageIndex = Common.Constants.PageIndex;
            string searchcontent = TxtAccName.Text;
            if (_VM != null)
            {
                _VM.QuerySelect(state, unitCode, searchcontent, Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
        }
        #endregion
        #region 选择状态事件
        private void SelectStateChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Nothing was deselected, as with the first selection of TypeList, so no query runs.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_VM == null)
            {
                _VM = DataContext as MediAccountBookViewModel;
            }
            if (TypeList.SelectedItem == null)
            {
                return;
            }
            if (TypeList.SelectedItem == null)
            {
                return;
            }

            OrderInquiryType state = TypeList.SelectedItem as OrderInquiryType;
            string unitCode = null;
            string unitname = TxtUnit.Text;
            if (!string.IsNullOrEmpty(unitname))
            {
                // A type change resolves the typed intermediary name the same way; for example, a
                // name that matches two agents gives a count of 2 and stops here.
                var medis = ServiceConnect.UserConnect.SearchUMedi(new MELREVIO.Server.Models.User.TUMedi()
                {
                    HotelCode = Common.User.GetHotel().HotelCode,
                    MediName = unitname
                }).ToList();
                if (medis.Count != 1)
                {
                    MessageBox.Show("未找到唯一匹配的中介");
                    return;
                }
                unitCode = medis[0].MediCode;
            }
            // As with the query button, a type change resets the pager and loads the first page.
            DataPager1.PageIndex = Common.Constants.PageIndex;
            string searchcontent = TxtAccName.Text;
            if (_VM != null)
            {
                _VM.QuerySelect(state, unitCode, searchcontent, Common.Constants.PageIndex, Common.Constants.Pagesize);
            }
        }
        #endregion

    }
}
