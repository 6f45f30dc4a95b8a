/*
 * Dialog view model for cancelling an allotment. It collects a Remark, and on save it marks Flag
 * as 1 and broadcasts a close message. The code that opened the dialog can then read Flag, which
 * stays 0 unless save ran, and Remark from this instance.
 */
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;

namespace ALMERO.StockManage.ViewModel
{
    public class CancelAllotVM : BaseViewModel
    {
        private RelayCommand _SaveComm;
        private string _remark;
        private int _flag;

        public CancelAllotVM()
        {
        
        }

        public ICommand SaveComm
        {
            get
            {
                // The command is created on first access and then reused. Its parameter is ignored
                // and it is always executable.
                return _SaveComm ?? (_SaveComm = new RelayCommand(param =>
                {
                    Comfirm();
                }));
            }
        }

        public void Comfirm()
        {
            // Flag is set before the message goes out, so a listener that closes the window and
            // reads Flag sees 1.
            Flag = 1;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("AgainConfirmVMClose");
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        public int Flag
        {
            get { return _flag; }
            set
            {
                _flag = value;
                RaisePropertyChanged("Flag");
            }
        }
    }
}
