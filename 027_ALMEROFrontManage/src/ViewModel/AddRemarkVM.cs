/*
 * Holds the remark text for a remark dialog and exposes a save command. Confirming sets Flag to 1
 * and then broadcasts the "AddRemarkClose" string through the default MVVM Light messenger, so
 * code listening for that message can act on the dialog.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using System.Windows.Input;

namespace ALMERO.FrontManage.ViewModel
{
    public class AddRemarkVM : BaseViewModel
    {
        #region Constructor

        public AddRemarkVM(string remark = null)
        {
            Remark = remark;
        }
        #endregion

        #region Command
        private RelayCommand _SaveComm;
        public System.Windows.Input.ICommand SaveComm
        {
            get { return _SaveComm ?? (_SaveComm = new RelayCommand(param => { Comfirm(); })); }
        }
        public void Comfirm()
        {
            // Flag is set before the message goes out, so any handler of the message already reads
            // 1 here instead of the default 0.
            Flag = 1;

            Messenger.Default.Send<string>("AddRemarkClose");
        }
        #endregion

        #region VModel;
        #region Property
        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }


        private int _flag;
        public int Flag
        {
            get { return _flag; }
            set { _flag = value; RaisePropertyChanged("Flag"); }
        }
        #endregion
        #endregion
    }
}
