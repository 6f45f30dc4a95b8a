/*
 * Describes one report entry for a report center view. Each property keeps a private backing
 * field, and its setter stores the value and then calls the base class's RaisePropertyChanged with
 * the property's name. The notification is raised on every assignment, even when the new value
 * equals the old one. Names are passed as string literals, so renaming a property without its
 * string leaves the old name in the notification.
 */
using System;
using System.Windows.Media;
using MELREVIO.Shared.BaseModel;
using Model.HotelModels;

namespace SynthesisReport.ReportModels
{
    public class ReportCenterModel : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        /// <summary>
        /// 报表数据来源
        /// </summary>
        private String _PathData;
        public String PathData
        {
            get { return _PathData; }
            set
            {
                _PathData = value;
                RaisePropertyChanged("PathData");
            }
        }
        /// <summary>
        /// 报表编码
        /// </summary>
        private String _RptCode;
        public String RptCode
        {
            get { return _RptCode; }
            set
            {
                _RptCode = value;
                RaisePropertyChanged("RptCode");
            }
        }

        /// <summary>
        /// 报表名称
        /// </summary>
        private String _RptName;
        public String RptName
        {
            get { return _RptName; }
            set
            {
                _RptName = value;
                RaisePropertyChanged("RptName");
            }
        }

        /// <summary>
        /// 菜单报表名称
        /// </summary>
        private String _RdlxName;
        public String RdlxName
        {
            get { return _RdlxName; }
            set
            {
                _RdlxName = value;
                RaisePropertyChanged("RdlxName");
            }
        }
        /// <summary>
        /// 报表分类
        /// </summary>
        private RptCategory _RptCategory;
        public RptCategory RptCategory
        {
            get { return _RptCategory; }
            set
            {
                _RptCategory = value;
                RaisePropertyChanged("RptCategory");
            }
        }
        /// <summary>
        /// 报表类型
        /// </summary>
        private RptType _RptType;
        public RptType RptType
        {
            get { return _RptType; }
            set
            {
                _RptType = value;
                RaisePropertyChanged("RptType");
            }
        }

        /// <summary>
        /// 报表描述
        /// </summary>
        private String _RptDesc;
        public String RptDesc
        {
            get { return _RptDesc; }
            set
            {
                _RptDesc = value;
                RaisePropertyChanged("RptDesc");
            }
        }

        /// <summary>
        /// A new SolidColorBrush is built for each instance from the hex color string;
        /// ConvertFromString returns object, hence the cast to Color. The brush is not frozen, so
        /// it belongs to the thread that creates the model, and a model used by a view should be
        /// created on the UI thread.
        /// </summary>
        private Brush _PathFillBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#006EB4"));
        /// <summary>
        /// 图标背景
        /// </summary>
        public Brush PathFillBrush
        {
            get { return _PathFillBrush; }
            set
            {
                // A null brush is accepted and still raises the notification.
                _PathFillBrush = value;
                RaisePropertyChanged("PathFillBrush");
            }
        }


    }
}
