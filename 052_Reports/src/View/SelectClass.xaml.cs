/*
 * A dialog that lists shifts from SelectClassVm and lets the user pick one. Confirming copies the
 * chosen row into ThShiftSelected and shiftNo, raises ReturnSelectClass and closes, so a listener
 * reads those fields in its handler. The close button only closes and raises no event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// SelectClass.xaml 的交互逻辑
    /// </summary>
    public partial class SelectClass
    {
        public event EventHandler ReturnSelectClass;

        protected virtual void OnReturnSelect()
        {
            // Copied to a local before the null check so the handler read is the one invoked.
            EventHandler handler = ReturnSelectClass;
            if (handler != null) handler(this, EventArgs.Empty);
        }
        //输出内容
        public MELREVIO.Server.Models.Hotel.THShift ThShiftSelected;


        /// <summary>
        /// Stays an empty string until a shift is confirmed.
        /// </summary>
        public string shiftNo = "";
        SelectClassVm selectClassViewMode;


        public SelectClass()
        {
            InitializeComponent();

            selectClassViewMode = new SelectClassVm();
           
            this.DataContext = selectClassViewMode;

            this.Owner = System.Windows.Application.Current.MainWindow;
        }


        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            selectClassViewMode.ThShiftSelected = (ParentGridView.SelectedItem as MELREVIO.Server.Models.Hotel.THShift);
            // With no row selected the event still fires, and shiftNo and ThShiftSelected keep
            // their earlier values.
            if (selectClassViewMode.ThShiftSelected != null)
            {
                shiftNo = selectClassViewMode.ThShiftSelected.No;
                this.ThShiftSelected=  selectClassViewMode.ThShiftSelected;
               
            }
           
            OnReturnSelect();
            this.Close();
        }

        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // Falls back to the DataContext if the field is not set yet.
            if (null == selectClassViewMode)
            {
                this.selectClassViewMode = this.DataContext as SelectClassVm;
            }
            if (null != selectClassViewMode)
            {
                selectClassViewMode.Refresh(Common.Constants.Pagesize, e.CurrentPageIndex);
            }
        }
    }
}
