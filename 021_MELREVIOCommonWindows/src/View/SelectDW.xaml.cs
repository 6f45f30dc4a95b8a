/*
 * Unit-picker panel that wraps a SelectDWVm built from the guest state and link flag, and reloads
 * the view model's data whenever the pager changes page.
 */
using System.Windows.Controls;
using MELREVIO.CommonWindows.Model;
using MELREVIO.Controls.CustomControls;
using MELREVIO.CommonWindows.ViewModel;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// 选择单位界面
    /// </summary>
    public partial class SelectDW : UserControl
    {
        private SelectDWVm _vm;
       
        /// <summary>
        /// 选择单位构造函数
        /// </summary>
        /// <param name="guestState"></param>
        /// <param name="islink"></param>
        public SelectDW(GuestState guestState, bool islink)
        {
        
            InitializeComponent();
            _vm=new SelectDWVm(guestState,islink);
       	    this.DataContext = _vm;
        }
        
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // Falls back to the DataContext if the field is null; if neither holds a SelectDWVm,
            // the page change is ignored.
            if (_vm == null)
            {
                _vm = this.DataContext as SelectDWVm;
            }
            if (_vm!=null)
            {
                // Page size is fixed at 20, and the link flag chosen at construction is passed
                // again on each refresh.
                _vm.Refresh(e.CurrentPageIndex,20,this._vm._islink);
            }
            
        }
    }
}
