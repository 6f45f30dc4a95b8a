/*
 * Dialog that shows a remark text bound through a RemarkMV view model and records in its Cancel
 * flag which button closed it; when isThirdReserver is true the NoText box is made read-only.
 */
using System.Windows;
using GalaSoft.MvvmLight.Messaging;


using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{


    public partial class OTAOrderNo : RadWindow
    {
        RemarkMV otaNoVm;
        public OTAOrderNo(string txtremark, bool isThirdReserver)
        {
            InitializeComponent();

            Owner = Application.Current.MainWindow;

            if (isThirdReserver)
            {
                this.NoText.IsReadOnly = true;
            }
            otaNoVm = new RemarkMV();
            DataContext = otaNoVm;
            otaNoVm.Txtremark = txtremark;

        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Cancel stays true only for the close button, so code reading the view model after
            // closing can tell the two exits apart.
            otaNoVm.Cancel = true;
            Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            otaNoVm.Cancel = false;
            Close();
        }
    }

}
