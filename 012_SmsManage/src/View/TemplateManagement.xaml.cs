/*
 * Code-behind for template content management, with TemplateManagementVm as DataContext. Add and
 * edit open an AddTemplate dialog, add on a new TSTempletcontent and edit on the row's own
 * TsTempletcontent. After the dialog closes, Fifter runs only when its _isSave flag is true.
 * Delete asks for confirmation and passes the row's TsTempletcontent to the view model's Delete.
 */
using SmsManage.ServiceConnect;
using SmsManage.Model;
using SmsManage.ViewModel;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Server.Models.Sms;

namespace SmsManage.View
{
    /// <summary>
    /// TemplateManagement.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateManagement
    {
        private TemplateManagementVm _templateManagementVm;
        public TemplateManagement()
        {
            InitializeComponent();
            _templateManagementVm = new TemplateManagementVm();
            this.DataContext = _templateManagementVm;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddButtonBase_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The Title set here only tells the dialog's add mode apart from edit; both use the
            // same dialog type.
            var window = new AddTemplate(new TSTempletcontent()) { Title = "新增模板" };
            window.ShowDialog();
            // ShowDialog blocks until the dialog closes, so _isSave is read once the user has
            // finished; a cancelled dialog skips the refresh.
            if (!window._isSave) return;
            _templateManagementVm = this.DataContext as TemplateManagementVm;
            if (_templateManagementVm == null) return;
            _templateManagementVm.Fifter();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as TempletContent;
            if (model == null) return;
            // The row's own object is handed to the dialog, not a copy made here.
            var window = new AddTemplate(model.TsTempletcontent) { Title = "修改模板" };
            window.ShowDialog();
            if (!window._isSave) return;
            _templateManagementVm = this.DataContext as TemplateManagementVm;
            if (_templateManagementVm == null) return;
            // Re-read from DataContext before Fifter, as in add.
            _templateManagementVm.Fifter();

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as TempletContent;
            if (model == null) return;
            _templateManagementVm = this.DataContext as TemplateManagementVm;
            if (_templateManagementVm == null) return;
            // Only an explicit true continues; false or null cancels the delete.
            var result = UMessageBox.Show(SmsConstants.TOOLTIPTITLE, SmsConstants.TOOLTIPDEL);
            if (result != true) return;
            // Unlike add and edit, no Fifter call follows here.
            _templateManagementVm.Delete(model.TsTempletcontent);
        }
    }
}
