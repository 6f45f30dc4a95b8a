/*
 * Code-behind for a paged picker of MyTemplate items. The view model publishes the choice on the
 * default messenger with the token shown, which this window stores in SelectMyTemplate for its
 * opener; a string message closes it and page changes reload the grid.
 */
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Server.NewModel.Sms;
using SmsManage.ViewModel;

namespace SmsManage.View
{
    /// <summary>
    /// SelectSmsTemplet.xaml 的交互逻辑
    /// </summary>
    public partial class SelectSmsTemplet
    {
        public SelectSmsTempletVm _vm;
        /// <summary>
        /// Holds null if no choice arrived or the payload was not a MyTemplate.
        /// </summary>
        public MyTemplate SelectMyTemplate;
        public SelectSmsTemplet()
        {
            _vm = new SelectSmsTempletVm();
            this.DataContext = _vm;
            InitializeComponent();


            // Only object messages sent with this token arrive here, apart from the string close
            // message.
            Messenger.Default.Register<object>(this, "SelectedMyTemplate", SelectCustom);
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelectTemplate")
                {
                    this.Close();
                }
            });
        }
        private void Btn_CanCel(object sender, RoutedEventArgs e)
        {

        }

        private void SelectCustom(object obj)
        {
            SelectMyTemplate = obj as MyTemplate;

        }

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as SelectSmsTempletVm;
            }

            if (_vm != null)
            {
                // Pages from the pager's index with the shared default size.
                _vm.SearchData(e.CurrentPageIndex, SmsConstants.PageSize);
            }
        }

        private void SelectionChanged(object sender, System.EventArgs e)
        {
            _vm.SelectedFirstType();

        }

    }
}
