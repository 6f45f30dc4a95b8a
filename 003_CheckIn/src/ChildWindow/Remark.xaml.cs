/*
 * Hosts a remark-editing dialog whose RemarkMV view model is created here, seeded with the passed
 * text and bound as the data context. The close button marks the view model as cancelled. Save
 * clears that flag and raises ReturnSelect before closing, so subscribers see Cancel as false
 * while the edited text is still held in the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{
    public partial class Remark : RadWindow
    {
        RemarkMV remarkmv;
        /// <summary>
        /// 需要把参数传进来
        /// </summary>
        public Remark(string txtremark)
        {
            InitializeComponent();
            remarkmv = new RemarkMV();
            this.DataContext = remarkmv;
            remarkmv.Txtremark = txtremark;
        }
        
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Set explicitly so the flag is reliable even after an earlier save in the same
            // window.
            remarkmv.Cancel = true;
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            remarkmv.Cancel = false;
            OnReturnSelect();
            this.Close();
        }
        #region Event

        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            if (ReturnSelect != null)
            {
                ReturnSelect(this, new EventArgs());
            }
        }
        #endregion
    }
}
