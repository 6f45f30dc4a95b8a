/*
 * Backs the remark dialog with a cancel flag and the remark text, both raising change
 * notifications when set. Cancel starts true, so only an explicit save reports otherwise.
 */
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using CheckIn.ChildWindow;

namespace CheckIn.ChildWindow
{
    public class RemarkMV : BaseViewModel
    {

        private bool _cancel = true;
        public bool Cancel
        {
            get { return _cancel; }
            set
            {
                _cancel = value;
                RaisePropertyChanged("Cancel");
            }
        }
        private string txtremark;

        public string Txtremark
        {
            get {
                // Null text becomes an empty string on first read, so bindings and callers never
                // receive null.
                if (txtremark==null)
                {
                    txtremark = "";
                }
                return txtremark;
            
            }
            set { txtremark = value; RaisePropertyChanged("Txtremark"); }
        }


    }

    
}
