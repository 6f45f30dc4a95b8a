/*
 * Extends MixSite with a single IsSelected flag whose setter stores the value and raises a change
 * notification named "IsSelected".
 */
using MELREVIO.Server.NewModel.Hotel;

namespace Model.HotelModels
{
    public class HMixSite : MixSite
    {
        private bool _isselected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isselected; }
            set { _isselected = value; this.RaisePropertyChanged("IsSelected"); }
        }
    }
}
