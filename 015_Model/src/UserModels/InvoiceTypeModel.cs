/*
 * Wraps a single invoice-type string for binding; its setter calls RaisePropertyChanged with the
 * property's name.
 */
namespace Model.UserModels
{
    public class InvoiceTypeModel : ModelsBase
    {
        private  string _invoiceType;

        public  string InvoiceType
        {
            get { return _invoiceType; }
            set {  _invoiceType = value;
            RaisePropertyChanged("InvoiceType");
            }
        }
    }
}
