/*
 * View model for a call dialog. The constructor sets the number to dial, and the CallRightNow
 * command passes that number, with "0" prefixed, to declareJD.DialupChanl.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class CallPhoneVM : BaseViewModel
    {
        private string _CallPhone;
        public CallPhoneVM(string phone)
        {
            this.CallPhone = phone;
        }
        /// <summary>
        /// 呼叫的号码
        /// </summary>
        public string CallPhone
        {
            get
            {
                return _CallPhone;
            }
            set
            {
                _CallPhone = value;
                RaisePropertyChanged("CallPhone");
            }
        }
        public DelegateCommand CallRightNow
        {
            get { return new DelegateCommand(ExecCallCommand, CanExecCallCommand); }
        }

        private void ExecCallCommand()
        {
            // The "0" is added only at dial time, so CallPhone keeps the number as given; a null
            // number is dialed as just "0".
            JDnamespace.declareJD.DialupChanl("0"+CallPhone, 1);
        }

        private bool CanExecCallCommand()
        {
            return true;
        }
    }
}
