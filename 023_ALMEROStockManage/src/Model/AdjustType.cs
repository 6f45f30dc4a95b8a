/*
 * Plain holder for an adjustment type's name and numeric code. Neither setter raises a
 * property-change notification, so bindings see only values set before they read.
 */
using MELREVIO.Shared.BaseModel;

namespace ALMERO.StockManage.Model
{
    public class AdjustType : BaseViewModel
    {
        private string _typename;
        private int? _Code;

        public string TypeName
        {
            get { return _typename; }
            set
            {
                _typename = value;
                
            }
        }

        public int? Code
        {
            get { return _Code; }
            set
            {
                _Code = value;
                
            }
        }
    }
}
