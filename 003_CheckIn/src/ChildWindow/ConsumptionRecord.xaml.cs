/*
 * Shows one guest's consumption records in a window. The name and certificate number are displayed
 * as labels, and a ConsumeRecordVm loads the records for the archive number, one page at a time.
 */
using Common.Control;
using log4net;
using Telerik.Windows.Controls;
using Common;
using CheckIn.ViewModel;

namespace CheckIn.ChildWindow
{
    public partial class ConsumptionRecord : RadWindow
    {
        private ConsumeRecordVm _crVm;

        public ConsumptionRecord(string archivesNo, string name, string certNo)
        {
            InitializeComponent();
            this.Lb_Name.Content = name;
            this.Lb_Cert.Content = certNo;
            _crVm = new ConsumeRecordVm(archivesNo);
            DataContext = _crVm;
        }


        private void DataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_crVm == null)
            {
                // Falls back to the DataContext if the field is unset, then reloads the chosen
                // page using the shared page size constant.
                _crVm = DataContext as ConsumeRecordVm;
            }
            _crVm?.Refresh(e.CurrentPageIndex, Constants.Pagesize);
        }
    }
}
