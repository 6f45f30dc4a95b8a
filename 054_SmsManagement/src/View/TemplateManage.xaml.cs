/*
 * Template management view bound to a TemplateManageVM created in the constructor. Its handlers
 * toggle the extra filter panel, reload pages from the pager, restart at the configured first page
 * when the state filter changes, and pass grid selection changes to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common.Control;
using SmsManagement.ViewModel;

namespace SmsManagement.View
{
    /// <summary>
    /// 模板管理
    /// </summary>
    public partial class TemplateManage : UserControl
    {
        public TemplateManage()
        {
            InitializeComponent();
            _VM = new TemplateManageVM();
            DataContext = _VM;
        }
        #region var
        private TemplateManageVM _VM;

        #endregion

        #region Event
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as TemplateManageVM;
            }


            if (_VM != null)
                _VM.IsShow = !_VM.IsShow;

            if (_VM != null)
                _VM.IsRemark = _VM.IsShow ? "更多<<" : "更多>>";
        }



        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_VM == null)
            {
                _VM = DataContext as TemplateManageVM;
            }


            if (_VM != null)
                _VM.SearchData(e.CurrentPageIndex, Common.Constants.Pagesize);
        }
       

        private void SelectStateChanged(object sender, SelectionChangedEventArgs e)
        {
            // A state filter change reloads from Constants.PageIndex, so the new filter starts at
            // that page instead of keeping the pager's position.
            _VM.SearchData(Common.Constants.PageIndex, Common.Constants.Pagesize);
        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            _VM.ExecSelectFirstComm();
        }
        #endregion
    }
}
