/*
 * Holds one string value, Childitem, and announces every assignment through RaisePropertyChanged
 * so views bound to it can refresh.
 */
using GalaSoft.MvvmLight;

namespace Model.UserModels
{
    public class ChildBusinessitem:ModelsBase
    {
        private string _childitem;

        public string Childitem
        {
            get { return _childitem; }
            set
            {
                _childitem = value;
                RaisePropertyChanged("Childitem");
            }
        }
    }
}
