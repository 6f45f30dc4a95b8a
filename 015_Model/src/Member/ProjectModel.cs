/*
 * Holds a project name and a project type as plain strings. Each setter stores the value and then
 * calls the inherited RaisePropertyChanged with the property name. There is no validation and no
 * link between the two properties.
 */
namespace Model.Member
{
    public class ProjectModel : ModelsBase
    {
        #region local field
        private string _projectName;
        private string _projectType;
        #endregion

        #region local property
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                RaisePropertyChanged("ProjectName");
            }
        }
         
        public string ProjectType 
        {
            get { return _projectType; }
            set
            {
                _projectType = value;
                RaisePropertyChanged("ProjectType");
            }
        }
        #endregion
    }
}
