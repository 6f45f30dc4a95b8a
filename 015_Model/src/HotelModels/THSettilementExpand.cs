/*
 * Pairs a THSettlement with an IsChecked flag, each raising a change notification when set.
 */
using MELREVIO.Server.Models.Hotel;

namespace Model.HotelModels
{
    public class THSettilementExpand : ModelsBase
    {
        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
        private THSettlement _thSettlement;
        public THSettlement ThSettlement
        {
            // Never returns null: a missing settlement is created on first read, kept, and not
            // announced.
            get { return _thSettlement ?? (_thSettlement = new THSettlement()); }
            set { _thSettlement = value; RaisePropertyChanged("ThSettlement"); }
        }
    }
}
