/*
 * Bindable holder for one string, BottomhousePlanObc, raising PropertyChanged under that name on
 * each set.
 */
namespace Model.UserModels
{
    public class HousePlan: ModelsBase
    {
        private string _bottomhousePlanObc;
        public string BottomhousePlanObc
        {
            get { return _bottomhousePlanObc; }
            set { _bottomhousePlanObc = value; RaisePropertyChanged("BottomhousePlanObc"); }
        }
    }
}
