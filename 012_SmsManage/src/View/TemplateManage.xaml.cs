/*
 * Code-behind for the template list. It keeps a TemplateManageVM both in _VM and as DataContext.
 * The query toggle flips IsShow and sets the IsRemark label to match. Paging and type selection
 * call SearchData, and a change of function selection calls ExecSelectFirstComm.
 */
using MELREVIO.Controls.CustomControls;
using SmsManage.Model;
using SmsManage.ViewModel;
using System;
using System.Windows.Controls;

namespace SmsManage.View
{
    /// <summary>
    /// TemplateManage.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateManage : UserControl
    {
        private TemplateManageVM _VM;

        public TemplateManage()
        {
            InitializeComponent();
            _VM = new TemplateManageVM();
            this.DataContext = _VM;


        }

        /// <summary>
        ///   查询更多
        /// </summary>
        private void BtnHQuery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if ( _VM == null )
               _VM = this.DataContext as TemplateManageVM;

            // IsShow is flipped first, so the label below reflects the new state: true gives the
            // "<<" text, false the ">>" text.
            if ( _VM != null )
               _VM.IsShow = !_VM.IsShow;

            if ( _VM != null )
                _VM.IsRemark = _VM.IsShow ? "更多<<" : "更多>>";
        }

        /// <summary>
        /// 分页页码改变
        /// </summary>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if ( _VM == null )
               _VM = this.DataContext as TemplateManageVM;

            // Passes the pager's current index with the shared page size.
            if (_VM != null)
               _VM.SearchData(e.CurrentPageIndex, SmsConstants.PageSize);
        }

        /// <summary>
        /// 模板类型查询泛型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectStateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Restarts at SmsConstants.PageIndex instead of the current page, so a type change
            // never keeps an old page number.
            _VM.SearchData(SmsConstants.PageIndex,SmsConstants.PageSize);
        }

        /// <summary>
        ///    所属功能选择改变列表模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectionChanged(object sender, EventArgs e)
        {
            _VM.ExecSelectFirstComm();
        }
    }
}
