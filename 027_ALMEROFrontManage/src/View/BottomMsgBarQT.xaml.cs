/*
 * Message bar control that binds to the single instance returned by BottomMsgBarQTVM.GetInstance()
 * and loads its message list. Clicking the button opens the message-centre dialog. When the dialog
 * closes, the control reads the unhandled-message count again and hides the counter if that count
 * is zero.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Server.Models;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using log4net;
namespace ALMERO.FrontManage.View
{
	public partial class BottomMsgBarQT : UserControl
	{
        public BottomMsgBarQTVM _VM { get; private set; }

        private readonly ILog log = LogManager.GetLogger(typeof(BottomMsgBarQT));

		public BottomMsgBarQT()
		{
			this.InitializeComponent();
            try
            {
                // Creating the view model runs on the application's dispatcher thread. Any
                // exception is logged and not rethrown, so construction of the control continues.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _VM = BottomMsgBarQTVM.GetInstance();
                    this.DataContext = _VM;
                    _VM.InitMsgList();
                });
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
		}

		private void RadPathButton_Click(object sender, RoutedEventArgs e)
		{
            QueryMsgCentreView _view = new QueryMsgCentreView();
			_view.ShowDialog();
			// ShowDialog blocks until the dialog closes, so the count read here includes any
			// messages handled inside the dialog.
			_VM.UnHandledMsgCount = _VM.GetMsgStateCount();
			// This handler can only hide the counter; it never makes it visible again.
			if (_VM.UnHandledMsgCount == 0)
			{
				_VM.MsgCountCrlVisibility = Visibility.Collapsed;
			}
		}
	}
}
