/*
 * Pairs a bill type code with its type name. Each setter stores the value and then calls the
 * inherited RaisePropertyChanged with the property's name. Neither property validates its input or
 * depends on the other.
 */
using MELREVIO.Server.Models.Hotel;

namespace Model.HotelModels
{
    public class BillingType : ModelsBase
    {
        #region local filed
        private string _billType;
        private string _typeName;
        #endregion
        #region local property
        public string BillType
        {
            get { return _billType; }
            set
            {
                _billType = value;
                RaisePropertyChanged("BillType");
            }
        }
        public string TypeName
        {
            get { return _typeName; }
            set
            {
                _typeName = value;
                RaisePropertyChanged("TypeName");
            }
        }
        #endregion
    }
}
