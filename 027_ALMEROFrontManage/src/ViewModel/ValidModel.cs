/*
 * Holds one boolean Valid flag that raises a change notification each time it is set.
 */
using MELREVIO.Shared.BaseModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class ValidModel : BaseViewModel
    {
        #region VModel;

        private bool _valid;
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; RaisePropertyChanged("Valid"); }
        }
        #endregion
    }
}
