/*
 * Pairs a display name with a code for one navigation item; both setters store the value as given
 * and raise a change notice named after the property.
 */
namespace Model
{
    /// <summary>
    /// 导航至二级标题列表的项目
    /// </summary>
    public class NavigationTwoHeaderItemModel : NotificationChanged
    {
        private string _modelName;

        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; RaisePropertyChanged("ModelName"); }
        }


        private string _modelCode;

        public string ModelCode
        {
            get { return  _modelCode ; }
            set { _modelCode = value; RaisePropertyChanged("ModelCode"); }
        }


       


    }
}
