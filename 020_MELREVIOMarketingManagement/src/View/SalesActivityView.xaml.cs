/*
 * Code-behind for the sales activity list page. It creates its view model as DataContext and sends
 * button, filter, query and paging events to it. Add, edit and view open the AddSalesActivity
 * dialog modally: add uses mode 1 with a new activity, edit uses mode 2 and view uses mode 3, both
 * with the row's activity. Each of these reloads page 1 once the dialog closes. Row buttons take
 * their activity from the button's DataContext, the bound row item, and return early when it is
 * missing.
 */
using System.Linq.Expressions;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ViewModel;
using System.Windows.Controls;
using ALMERO.SvcModel.Marketing;

namespace MELREVIO.MarketingManagement.View
{
    /// <summary>
    /// SalesActivityView.xaml 的交互逻辑
    /// </summary>
    public partial class SalesActivityView : UserControl
    {
        private SalesActivityViewVM _VM;


        public SalesActivityView()
        {
            InitializeComponent();
            // This one instance serves both the field and the bindings. The later null checks only
            // matter if the field were cleared.
            _VM = new SalesActivityViewVM();
            DataContext = _VM;
        }

        private void Add_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AddSalesActivity addSales = new AddSalesActivity(new YMSalesActivity(), 1);
            addSales.ShowDialog();
            // ShowDialog blocks, so the reload happens only after the dialog closes, whether saved
            // or cancelled.
            _VM.Refresh(1);
        }

        private void Edit_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            // The click is ignored when the button's DataContext is not a sales activity.
            YMSalesActivity model = btn.DataContext as YMSalesActivity;
            if (model == null)
            {
                return;
            }
            AddSalesActivity addSales = new AddSalesActivity(model, 2);
            addSales.ShowDialog();
            _VM.Refresh(1);
        }

        private void BtnDisable_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_VM == null)
            {
                // This falls back to the DataContext when the field is null. If neither yields a
                // view model, the action is skipped.
                _VM = this.DataContext as SalesActivityViewVM;
            }
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            YMSalesActivity model = btn.DataContext as YMSalesActivity;
            if (model == null)
            {
                return;
            }
            if (_VM != null)
            {
                // No argument is passed. The row's activity only has to be present for this call
                // to happen.
                _VM.ExcuteDisableCommand();
            }
        }

        private void Delete_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = this.DataContext as SalesActivityViewVM;
            }
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            YMSalesActivity model = btn.DataContext as YMSalesActivity;
            if (model == null)
            {
                return;
            }
            if (_VM != null)
            {
                // Unlike disable, delete hands the row's activity to the view model.
                _VM.ExcuteDeleteCommand(model);
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager's current page index is loaded directly. For example, moving to page 2
            // calls Refresh(2).
            _VM.Refresh(e.CurrentPageIndex);
        }

        /// <summary>
        /// 选择营销活动类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectSalesType_Changed(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty for the first selection set during loading. That avoids a
            // reload then; later type changes reload from page 1.
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }
        /// <summary>
        /// 名称或编码查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The search inputs are not passed here, so the view model reads them itself while
            // reloading from page 1.
            _VM.Refresh(1);
        }
        /// <summary>
        /// 营销活动状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectSalesState_Changed(object sender, SelectionChangedEventArgs e)
        {
            // As with the type filter, only a change away from an earlier state triggers a reload
            // from page 1.
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refresh(1);
            }
        }

        private void Query_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            YMSalesActivity model = btn.DataContext as YMSalesActivity;
            if (model == null)
            {
                return;
            }
            // Mode 3 opens the dialog for viewing the selected activity. The list is reloaded at
            // page 1 afterwards, just as after an edit.
            AddSalesActivity addSales = new AddSalesActivity(model, 3);
            addSales.ShowDialog();
            _VM.Refresh(1);
        }
    }
}
