/*
 * Carries one rate plan for room price setting: plan code, plan name, full price and room code.
 * The public names keep their leading underscores, and each setter calls RaisePropertyChanged with
 * that exact underscored string.
 */
namespace Model.RoomModels
{
    /// <summary>
    /// 房价设置--传入Json格式的model
    /// </summary>
    public class StandardModel : ModelsBase
    {
        private string _plan_codeField;
        private string _plan_nameField;
        /// <summary>
        /// A non-nullable decimal, so a missing full price reads as 0.
        /// </summary>
        private decimal _full_priceField;
        private string _room_codeField;
        /// <summary>
        /// The property and the notification name are both "_plan_code", so bindings must include
        /// the underscore.
        /// </summary>
        public string _plan_code
        {
            get
            {
                return _plan_codeField;
            }
            set
            {
                _plan_codeField = value;
                RaisePropertyChanged("_plan_code");
            }
        }

        public string _plan_name
        {
            get
            {
                return _plan_nameField;
            }
            set
            {
                _plan_nameField = value;
                RaisePropertyChanged("_plan_name");
            }
        }

        public decimal _full_price
        {
            get
            {
                return _full_priceField;
            }
            set
            {
                _full_priceField = value;
                RaisePropertyChanged("_full_price");
            }
        }

        public string _room_code
        {
            get
            {
                return _room_codeField;
            }
            set
            {
                _room_codeField = value;
                RaisePropertyChanged("_room_code");
            }
        }
    }
}
