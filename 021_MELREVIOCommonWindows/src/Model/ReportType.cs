/*
 * Two bindable report models. ReportType describes one report category with its code, name, count
 * and a list of ReportComModel entries, and each ReportComModel is one selectable report with its
 * own code, name and type. Every setter stores the value and raises PropertyChanged with the
 * property's name.
 */
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.Model
{
    /// <summary>
    /// 报表明细模型
    /// </summary>
    public class ReportType : BaseViewModel
    {
        private int rptType;
        /// <summary>
        /// 报表类型编码
        /// </summary>
        public int RptType
        {
            get { return rptType; }
            set
            {
                rptType = value;
                RaisePropertyChanged("RptType");
            }
        }

        private string typeName;
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName
        {
            get { return typeName; }
            set
            {
                typeName = value;
                RaisePropertyChanged("TypeName");
            }
        }

        /// <summary>
        /// RptCount is stored on its own and is not computed from RptList, so whoever fills the
        /// list must keep the count in step with it.
        /// </summary>
        private int rptcount;
        /// <summary>
        /// 报表明细数量
        /// </summary>
        public int RptCount
        {
            get { return rptcount; }
            set
            {
                rptcount = value;
                RaisePropertyChanged("RptCount");
            }
        }

        private ObservableCollection<ReportComModel> _rptlist;
        /// <summary>
        /// 报表数据列表
        /// </summary>
        public ObservableCollection<ReportComModel> RptList
        {
            get
            {
                // The list is created lazily so the getter never returns null. Creating it here
                // raises no notification, and assigning null just makes the next read create a new
                // empty list.
                if (_rptlist == null)
                {
                    _rptlist = new ObservableCollection<ReportComModel>();
                }
                return _rptlist;
            }
            // Replacing the list notifies bindings; adding or removing items is reported by the
            // ObservableCollection itself.
            set
            {
                _rptlist = value;
                RaisePropertyChanged("RptList");
            }
        }
    }

    /// <summary>
    /// 报表显示模型
    /// </summary>
    public class ReportComModel : BaseViewModel
    {
        private string rptCode;
        /// <summary>
        /// 报表编码
        /// </summary>
        public string RptCode
        {
            get { return rptCode; }
            set
            {
                rptCode = value;
                RaisePropertyChanged("RptCode");
            }
        }

        private string rptName;
        /// <summary>
        /// 报表名称
        /// </summary>
        public string RptName
        {
            get { return rptName; }
            set
            {
                rptName = value;
                RaisePropertyChanged("RptName");
            }
        }

        /// <summary>
        /// Same int type code as ReportType.RptType, but nothing in these classes links an entry to
        /// its category.
        /// </summary>
        private int _rptType;
        /// <summary>
        /// 报表类型
        /// </summary>
        public int RptType
        {
            get
            {
                return _rptType;
            }

            set
            {
                _rptType = value;
                RaisePropertyChanged("RptType");
            }
        }

        /// <summary>
        /// Selection state for this entry alone; selecting one entry does not clear the others in
        /// this code.
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

    }
}
