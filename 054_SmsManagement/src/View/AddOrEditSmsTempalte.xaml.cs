/*
 * Code-behind for the dialog that adds or edits an SMS template. Each constructor builds an
 * AddOrEditSmsTemplateVM: the parameterless one for a new template, the other from a template plus
 * an edit flag. It makes that view model the DataContext and listens on the default Messenger for
 * the string that closes the window. Selection changes are forwarded to ExecSelectFirstComm, and
 * each text change is forwarded to GetSmsNum.
 */
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Sms;
using SmsManagement.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Common.Control;
namespace SmsManagement.View
{
    public partial class AddOrEditSmsTempalte : RadWindow
    {
        private SmsManage.ViewModel.AddOrEditSmsTemplateVM _VM;
        public AddOrEditSmsTempalte()
        {
            InitializeComponent();
            _VM = new SmsManage.ViewModel.AddOrEditSmsTemplateVM();
            DataContext = _VM;
            // Default Messenger delivers string messages to every registered recipient, so each
            // open instance of this dialog closes on the same message. Any other string is
            // ignored.
            Messenger.Default.Register<string>(this,
                  (msg) =>
                  {
                      if (msg == "CloseEditSmsTempalte")
                      {
                          this.Close();
                      }
                  });
        }
        /// <summary>
        /// Both arguments go straight into the view model; this is the only difference from the
        /// parameterless constructor.
        /// </summary>
        public AddOrEditSmsTempalte(MyTemplate myTemplate,bool isEdit)
        {
            InitializeComponent();
            _VM = new SmsManage.ViewModel.AddOrEditSmsTemplateVM(myTemplate, isEdit);
            DataContext = _VM;
            Messenger.Default.Register<string>(this,
                  (msg) =>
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

        private void SelectionChanged(object sender, EventArgs e)
        {
            _VM.ExecSelectFirstComm();
        }

        /// <summary>
        /// 短信字数统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke, so the count the view model exposes follows the text as it
            // is typed.
            _VM.GetSmsNum();
        }

      
    }
}
