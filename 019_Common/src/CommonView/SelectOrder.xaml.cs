/*
 * Order selection window over a SelectOrderModel. The confirm button raises ReturnSelect before
 * closing, so subscribers act while the window still exists. The other button closes without
 * raising the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common.CommonViewModel;
using Model.Common;

namespace Common.CommonView
{
    /// <summary>
    /// SelectOrder.xaml 的交互逻辑
    /// </summary>
    public partial class SelectOrder
    {
        public event EventHandler ReturnSelect;

        protected virtual void OnReturnSelect()
        {
            // Copying the delegate first keeps the null check and the call on the same value, even
            // if a handler is removed in between.
            EventHandler handler = ReturnSelect;
            if (handler != null) handler(this, System.EventArgs.Empty);
        }


        public SelectOrder()
        {
            InitializeComponent();
            var model = new SelectOrderModel();
            DataContext = model;

        }

        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            OnReturnSelect();
            this.Close();
        }
    }

}
