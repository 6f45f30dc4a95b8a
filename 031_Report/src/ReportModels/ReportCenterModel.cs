/*
 * Holds one report entry for binding in a WPF list: its code, name, rdlx file name, category, type
 * and description, plus path data and the brush used to fill it. Every setter stores the value and
 * then raises PropertyChanged with the property's name, so bound views refresh. Nothing here
 * validates or derives values; callers fill every property.
 */
using MELREVIO.Shared.BaseModel;
using System.Windows.Media;

namespace Report.ReportModels
{
    public class ReportCenterModel : BaseViewModel
    {
        #region 属性
        private string _PathData;
        /// <summary>
        /// 路径数据
        /// </summary>
        public string PathData
        {
            get { return this._PathData; }
            // The string passed to RaisePropertyChanged has to match the property name exactly,
            // otherwise bindings to that property do not refresh; the same holds for every setter
            // below.
            set { this._PathData = value; RaisePropertyChanged("PathData"); }
        }
        private string _RptCode;
        /// <summary>
        /// 报表编码
        /// </summary>
        public string RptCode
        {
            get { return this._RptCode; }
            set { this._RptCode = value; RaisePropertyChanged("RptCode"); }
        }
        private string _RptName;
        /// <summary>
        /// 报表名称
        /// </summary>
        public string RptName
        {
            get { return this._RptName; }
            set { this._RptName = value; RaisePropertyChanged("RptName"); }
        }
        private string _RdlxName;
        /// <summary>
        /// Rdlx文件名称
        /// </summary>
        public string RdlxName
        {
            get { return this._RdlxName; }
            set { this._RdlxName = value; RaisePropertyChanged("RdlxName"); }
        }
        private RptCategory _RptCategory;
        /// <summary>
        /// 报表类别
        /// </summary>
        public RptCategory RptCategory
        {
            get { return this._RptCategory; }
            set { this._RptCategory = value; RaisePropertyChanged("RptCategory"); }
        }
        private RptType _RptType;
        /// <summary>
        /// 报表类型
        /// </summary>
        public RptType RptType
        {
            get { return this._RptType; }
            set { this._RptType = value; RaisePropertyChanged("RptType"); }
        }
        private string _RptDesc;
        /// <summary>
        /// 报表描述
        /// </summary>
        public string RptDesc
        {
            get { return this._RptDesc; }
            set { this._RptDesc = value; RaisePropertyChanged("RptDesc"); }
        }
        /// <summary>
        /// The color is parsed from the hex string once per instance, so each instance gets its own
        /// SolidColorBrush, and replacing one item's brush leaves the others as they were.
        /// </summary>
        private Brush _PathFillBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#006EB4"));
        /// <summary>
        /// 路径颜色
        /// </summary>
        public Brush PathFillBrush
        {
            get { return this._PathFillBrush; }
            set { this._PathFillBrush = value; RaisePropertyChanged("PathFillBrush"); }
        }
        #endregion
    }
}
