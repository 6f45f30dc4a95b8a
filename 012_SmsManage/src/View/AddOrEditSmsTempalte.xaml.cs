/*
 * Code-behind for a template dialog that serves both adding and, given a MyTemplate and an edit
 * flag, editing. Each constructor builds its own view model as DataContext and listens on the
 * default messenger for the close text; combo selection and field text changes are forwarded to
 * the view model.
 */
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Sms;
using SmsManage.ViewModel;
using System.Windows.Controls;

namespace SmsManage.View
{
    /// <summary>
    /// AddOrEditSmsTempalte.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditSmsTempalte
    {
        private AddOrEditSmsTemplateVM _VM;

        public AddOrEditSmsTempalte()
        {
            InitializeComponent();
            _VM = new AddOrEditSmsTemplateVM();
            this.DataContext = _VM;
            // Any string sent without a token reaches this handler; only the exact text closes the
            // window, and every open instance registered this way closes together.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseEditSmsTempalte")
                {
                    this.Close();
                }
            });
        }

        public AddOrEditSmsTempalte(MyTemplate myTemplate, bool isEdit)
        {
            InitializeComponent();
            _VM = new AddOrEditSmsTemplateVM(myTemplate, isEdit);
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseEditSmsTempalte")
                {
                    this.Close();
                }
            });
        }

        private void Btn_CanCel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void SelectionChanged(object sender, System.EventArgs e)
        {
            _VM.ExecSelectFirstComm();

        }

        private void FieldTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _VM.GetSmsNum();
        }
    }
}
