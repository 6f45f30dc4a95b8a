/*
 * Bindable model for a button: each setter stores the new value and then raises a change
 * notification naming the property, so bound controls read the new Name or Visibility.
 */
using MELREVIO.Shared.BaseModel;

namespace ALMERO.Common.Control
{
    /// <summary>
    /// 按钮绑定Model
    /// </summary>
    public class ButtonItemModel : BaseViewModel
    {
         
        private string _name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The string passed is the property name itself, so renaming the property means
                // changing this string as well.
                this.RaisePropertyChanged("Name");
            }
        }

        private bool _Visibility;
        /// <summary>
        /// 开启关闭
        /// </summary>
        public bool Visibility
        {
            get { return _Visibility; }
            set
            {
                _Visibility = value;
                this.RaisePropertyChanged("Visibility");
            }
        }


    }
}
