/*
 * Describes one report entry for display: icon path data, code, name, RdlxName, category, type,
 * description and a fill brush for the icon. Every setter stores the value and raises a change
 * notification under the property's name. Apart from the brush, every field starts at its type
 * default.
 */
using System.Windows.Media;

namespace Model.HotelModels
{
    public class ReportModel : ModelsBase
    {
        /// <summary>
        /// 图标路径数据
        /// </summary>
        public string PathData
        {
            // Held as text and not parsed here; a malformed value only shows up where it is
            // consumed.
            get { return _PathData; }
            set { _PathData = value;RaisePropertyChanged("PathData"); }
        }
        private string _PathData;
        /// <summary>
        /// 报表编号
        /// </summary>
        public string RptCode
        {
            get { return _RptCode; }
            set { _RptCode = value;RaisePropertyChanged("RptCode"); }
        }
        private string _RptCode;
          /// <summary>
        /// 报表名称
        /// </summary>
        public string RptName
        {
            get { return _RptName; }
            set { _RptName = value;RaisePropertyChanged("RptName"); }
        }
        private string _RptName;

        public string RdlxName
        {
            get { return _RdlxName; }
            set { _RdlxName = value;RaisePropertyChanged("RdlxName"); }
        }
        private string _RdlxName;

          /// <summary>
        /// 报表类别
        /// </summary>
        public RptCategory RptCategory
        {
            get { return _RptCategory; }
            set { _RptCategory = value;RaisePropertyChanged("RptCategory"); }
        }
        private RptCategory _RptCategory;

          /// <summary>
        /// 报表类型
        /// </summary>
        public RptType RptType
        {
            get { return _RptType; }
            set { _RptType = value;RaisePropertyChanged("RptType"); }
        }
        private RptType _RptType;

          /// <summary>
          /// 报表描述
          /// </summary>
          public string RptDesc
        {
            get { return _RptDesc; }
            set { _RptDesc = value;RaisePropertyChanged("RptDesc"); }
        }
        private string _RptDesc;
        /// <summary>
        /// 图片填充色
        /// </summary>
        public Brush PathFillBrush
        {
            get { return _PathFillBrush; }
            set { _PathFillBrush = value; RaisePropertyChanged("PathFillBrush"); }
        }
        /// <summary>
        /// A field initializer, so each new instance parses the hex string and gets its own
        /// SolidColorBrush. ConvertFromString returns object, hence the cast to Color, and it
        /// throws if the string is not a colour, which would make construction fail. Assigning
        /// another Brush replaces it and raises "PathFillBrush".
        /// </summary>
        private Brush _PathFillBrush = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString("#006EB4"));
    }

   
}
