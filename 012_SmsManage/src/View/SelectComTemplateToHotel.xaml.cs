/*
 * Code-behind for a paged template picker whose view model is bound before InitializeComponent;
 * page changes reload data, selection changes go to the view model and a messenger text closes it.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using SmsManage.ViewModel;
using System.Windows;

namespace SmsManage.View
{
    /// <summary>
    /// SelectComTemplateToHotel.xaml 的交互逻辑
    /// </summary>
    public partial class SelectComTemplateToHotel
    {
        private SelectComTemplateToHotelVM _VM;
        public SelectComTemplateToHotel()
        {
            _VM = new SelectComTemplateToHotelVM();
            this.DataContext = _VM;
            InitializeComponent();

            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseSelectComTemplateToHotel")
                {
                    this.Close();
                }
            });
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_VM == null)
            {
                // Falls back to the DataContext if the field was not set, and skips the reload if
                // neither yields the view model.
                _VM = this.DataContext as SelectComTemplateToHotelVM;
            }

            if (_VM != null)
            {
                // The pager's current index is passed with the shared page size of 20.
                _VM.SearchData(e.CurrentPageIndex, SmsConstants.PageSize);
            }
        }

        private void BtnCanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SelectionChanged(object sender, System.EventArgs e)
        {
            _VM.ExecSelectFirstComm();

        }

    }
}
