/*
 * Code-behind for a template list window. It sets a new TemplateManagementVm as DataContext and
 * opens an AddTemplate dialog to add or edit a template. After a save it calls the view model's
 * Fifter to refresh the list. Deleting asks for confirmation first, then passes the record to the
 * view model's Delete.
 */
using System.Windows;
using SmsManagement.Bussiness;
using SmsManagement.ViewModel;

namespace SmsManagement.View
{
    /// <summary>
    /// TemplateManagement.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateManagement
    {
        /// <summary>
        /// Null until a handler reads the view model from DataContext; the constructor does not set
        /// it.
        /// </summary>
        private TemplateManagementVm _templateManagementVm;
        public TemplateManagement()
        {
            InitializeComponent();
            DataContext = new TemplateManagementVm();
        }   

        private void AddButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            var atp = new AddTemplate(new MELREVIO.Server.Models.Sms.TSTempletcontent()) { Header = "新增模板" };
            atp.ShowDialog();
            // Read after ShowDialog returns, so the list refreshes only when the dialog reports a
            // save.
            if (atp._isSave)
            {
                _templateManagementVm = DataContext as TemplateManagementVm;
                if (_templateManagementVm == null) return;
                _templateManagementVm.Fifter();
            }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Telerik.Windows.Controls.RadButton;
            if (button == null) return;
            // Each row button's DataContext is its row item; any other type makes the click do
            // nothing.
            var tempContext = button.DataContext as Model.SmsModels.TempletContent;
            if (tempContext == null) return;
            var atp = new AddTemplate(tempContext.TsTempletcontent) { Header = "修改模板" };
            atp.ShowDialog();
            if (atp._isSave)
            {
                _templateManagementVm = DataContext as TemplateManagementVm;
                if (_templateManagementVm == null) return;
                _templateManagementVm.Fifter();
            }
        }

        private void DelButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Telerik.Windows.Controls.RadButton;
            if (button == null) return;
            var tempContext = button.DataContext as Model.SmsModels.TempletContent;
            if (tempContext == null) return;
            _templateManagementVm = DataContext as TemplateManagementVm;
            if (_templateManagementVm == null) return;
            // A null result from the dialog counts as a refusal through ?? false.
            if (!(Common.ShowWindow.UMessageBox.Show(Common.Constants.TOOLTIPTITLE, Common.Constants.TOOLTIPDEL) ?? false)) return;
            _templateManagementVm.Delete(tempContext.TsTempletcontent);
        }
    }
}
