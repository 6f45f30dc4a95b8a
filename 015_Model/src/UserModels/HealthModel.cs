/*
 * Bindable entry that pairs an integer Id with health state and remark text, plus an IsSelected
 * flag that starts false. Every setter raises PropertyChanged under its own property name.
 */
namespace Model.UserModels
{
    public class HealthModel : ModelsBase
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; RaisePropertyChanged("Id"); }
        }
        private string healthState;

        public string HealthState
        {
            get { return healthState; }
            set { healthState = value; RaisePropertyChanged("HealthState"); }
        }
        private string healthRemark;

        public string HealthRemark
        {
            get { return healthRemark; }
            set { healthRemark = value; RaisePropertyChanged("HealthRemark"); }
        }

        /// <summary>
        /// Selection is stored on the item itself, so it stays with the object wherever that object
        /// is shown.
        /// </summary>
        private bool isSelected;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; RaisePropertyChanged("IsSelected"); }
        }

    }
}
