/*
 * Bindable item holding a project's name and type, both raising change notifications through
 * BaseViewModel. CashOut is a plain auto-property, so changing it does not notify the view.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class ProjectModel : BaseViewModel
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        private string _projectName;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                RaisePropertyChanged("ProjectName");
            }
        }


        /// <summary>
        /// 类型 A为分销项目 Y为会员项目
        /// </summary>
        private string _projectType;
        /// <summary>
        /// 类型 A为分销项目 Y为会员项目
        /// </summary>
        public string ProjectType
        {
            get { return _projectType; }
            set 
            { 
                // The value is stored as given; nothing here limits it to the documented A or Y
                // values.
                _projectType = value;
                RaisePropertyChanged("ProjectType");
            }
        }

       /// <summary>
       /// 具备哪些权限（1代表积分兑换）
       /// </summary>
        public short? CashOut { get; set; }
    }
}
