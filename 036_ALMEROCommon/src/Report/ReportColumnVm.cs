/*
 * View model for a dialog that chooses which report columns are shown and on what paper size. The
 * constructor takes the column list from the report and, if there are any columns, builds five
 * paper presets and selects the one matching the report's current size. Picking a page copies its
 * size strings into PageWidth and PageHeight, whose setters parse them into the Length values PW
 * and PH. SaveFunc turns the column checkboxes into hide flags and passes them, with PW and PH, to
 * report.SetPage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GrapeCity.ActiveReports.Extensibility.Definition.Components;
using MELREVIO.Shared.BaseModel;
using System.Windows;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// 报表字段编辑页面的定义
    /// </summary>
    class ReportColumnVm : BaseViewModel
    {
        /// <summary>
        /// 宿主窗口
        /// </summary>
        private readonly Window HostWindow;

        public int btn;

        CommReport report;//报表
        /// <summary>
        /// Set按钮是否可用
        /// </summary>
        private bool _SetEnabled;

        /// <summary>
        /// 页面的宽度
        /// </summary>
        private string _pageWidth;
        /// <summary>
        /// 页面的高度
        /// </summary>
        private string _pageHeight;

        /// <summary>
        /// 页面列表
        /// </summary>
        private ObservableCollection<ReportPage> _pageList = new ObservableCollection<ReportPage>();

        /// <summary>
        /// 当前选中的页面
        /// </summary>
        private ReportPage _SelectedPage;

         /// <summary>
        /// 报表列列表
        /// </summary>
        private ObservableCollection<ReportColumn> _colList = new ObservableCollection<ReportColumn>();

        #region 属性

        /// <summary>
        /// Set按钮是否可用
        /// </summary>
        public bool SetEnabled
        {
            get { return _SetEnabled; }
            set
            {
                _SetEnabled = value;
                this.RaisePropertyChanged("SetEnabled");
            }
        }

        /// <summary>
        /// 页面的宽度
        /// </summary>
        public string PageWidth
        {
            get { return _pageWidth; }
            set
            {
                _pageWidth = value;
                if (!string.IsNullOrEmpty(PageWidth))
                {
                    // Text that is not a valid length shows a message and PW falls back to the
                    // selected page's width, while the field keeps the typed text. SelectedPage
                    // must already be set here.
                    PW = Str2Length(PageWidth.Trim(), SelectedPage.PageWidth);
                }
                this.RaisePropertyChanged("PageWidth");
            }
        }
        /// <summary>
        /// 页面的高度
        /// </summary>
        public string PageHeight
        {
            get { return _pageHeight; }
            set
            {
                _pageHeight = value;
                if (!string.IsNullOrEmpty(PageHeight))
                {
                    // Same rule as for the width: a bad entry leaves PH at the selected page's
                    // height.
                    PH = Str2Length(PageHeight.Trim(), SelectedPage.PageHeight);
                }
                this.RaisePropertyChanged("PageHeight");
            }
        }

        /// <summary>
        /// 页面宽度
        /// </summary>
        Length PW { get; set; }
        /// <summary>
        /// 页面高度
        /// </summary>
        Length PH { get; set; }

        /// <summary>
        /// 当前选中的页面
        /// </summary>
        public ReportPage SelectedPage
        {
            get { return _SelectedPage; }
            set
            {
                // The field is stored before the sizes are assigned because the size setters read
                // SelectedPage for their fallback.
                _SelectedPage = value;
                if (_SelectedPage != null)
                {
                    PageWidth = _SelectedPage.PageWidth;
                    PageHeight = _SelectedPage.PageHeight;
                    // Only the custom preset, whose name matches the fifth entry built in
                    // InitPage, turns on manual size entry.
                    if (_SelectedPage.PageName == "自定义")
                    {
                        SetEnabled = true;
                    }
                    else
                    {
                        SetEnabled = false;
                    }
                }
                this.RaisePropertyChanged("SelectedPage");

            }
        }

        /// <summary>
        /// 页面列表
        /// </summary>
        public ObservableCollection<ReportPage> PageList
        {
            get { return _pageList; }
            set
            {
                _pageList = value;
                this.RaisePropertyChanged("PageList");
            }
        }
        
        /// <summary>
        /// 报表列列表
        /// </summary>
        public ObservableCollection<ReportColumn> ColList
        {
            get { return _colList; }
            set
            {
                _colList = value;
                this.RaisePropertyChanged("ColList");
            }
        }

        #endregion 属性

        #region 构造函数

        public ReportColumnVm(CommReport crp, Window hostWindow = null)
        {
            this.HostWindow = hostWindow ?? Application.Current.MainWindow;

            ColList = crp.GetColumnVisibility();
            if (ColList.Count == 0)
            {
                System.Windows.MessageBox.Show("未找到报表列");
                
                // With no columns the constructor stops here, leaving report unset and PageList
                // empty; SaveFunc then finds no visible column and returns false without touching
                // the report.
                return;
            }
            report = crp;

            InitPage();

        }

        #endregion 构造函数

        #region 自定义函数

        /// <summary>
        /// 页面纸张大小
        /// </summary>
        private void InitPage()
        {
            PageList.Add(new ReportPage { PageName = "A4纵", PageWidth = "21cm", PageHeight = "29.7cm" });
            PageList.Add(new ReportPage { PageName = "A4横", PageWidth = "29.7cm", PageHeight = "21cm" });
            PageList.Add(new ReportPage { PageName = "A3纵", PageWidth = "29.7cm", PageHeight = "42cm" });
            PageList.Add(new ReportPage { PageName = "A3横", PageWidth = "42cm", PageHeight = "29.7cm" });
            // The five entries follow the order of ReportPageEnum, so index 4 is the custom size.
            PageList.Add(new ReportPage { PageName = "自定义", PageWidth = "21cm", PageHeight = "29.7cm" });

            ReportPageDetail rpd = report.GetPageSet();
            // Preset strings are converted to Length so they can be compared with the report's
            // sizes; a 29.7cm by 21cm report selects "A4横". The custom entry has the same size as
            // A4 portrait, but FirstOrDefault returns the earlier "A4纵" for such a report.
            ReportPage pp = PageList.Where(x =>
                (Length)x.PageHeight == rpd.PageHeight && (Length)x.PageWidth == rpd.PageWidth).FirstOrDefault();

            if (pp == null)
            {
                // The custom entry is selected first, which applies its default sizes, and the
                // report's real sizes then overwrite them; in the reverse order they would be
                // lost.
                SelectedPage = PageList[4];
                PageWidth = rpd.PageWidth.ToString();
                PageHeight = rpd.PageHeight.ToString();
            }
            else
            {
                SelectedPage = pp;
            }
        }


        /// <summary>
        /// 隐藏字段设置
        /// </summary>
        /// <returns>true：至少有一个字段显示，false：全部隐藏</returns>
        private bool Select2Value()
        {
            // Maps each checkbox to a hide flag, checked giving "false" and unchecked giving
            // "true"; with three columns and only the second checked, the flags are "true",
            // "false", "true" and the result is true.
            bool flag = false;
            foreach (var item in ColList)
            {
                if (item.IsSelected)
                {
                    item.HidValue = "false";
                    flag = true;
                }
                else
                {
                    item.HidValue = "true";
                }
            }

            return flag;
        }


         /// <summary>
        /// 将字符转换为长度
        /// </summary>
        /// <param name="strDes">字符串</param>
        /// <param name="strDef">默认值</param>
        /// <returns>转换结果</returns>
        private Length Str2Length(string strDes, string strDef)
        {
            try
            {
                // Parses a measurement string such as "21cm"; text the constructor rejects throws
                // and is handled below.
                return new Length(strDes);
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("设定值不可用");
                // strDef is the selected preset's size string, such as "21cm".
                return new Length(strDef);
            }
        }
        #endregion 自定义函数


        /// <summary>
        /// 保存，选中“true”，未选中“false”
        /// </summary>
        /// <returns>true成功，false失败</returns>
        public bool SaveFunc()
        {
            try
            {
                if (!Select2Value())
                {
                    System.Windows.MessageBox.Show("至少有一个显示列");
                    return false;
                }
                // There is one flag per column, in ColList order.
                List<string> hideList = ColList.Select(x => x.HidValue).ToList();
                // Only PageWidth and PageHeight are filled; the other sizes in ReportPageDetail
                // are left unset.
                report.SetPage(hideList, new ReportPageDetail { PageWidth = PW, PageHeight = PH }, false);
                return true;
            }
            catch (Exception)
            {
                // Any exception during saving is reported with a message and turned into a false
                // result.
                System.Windows.MessageBox.Show("保存失败");
                return false;
            }
        }
    }

    /// <summary>
    /// 页面纸张信息
    /// </summary>
    public class ReportPage
    {
        /// <summary>
        /// 纸张名称
        /// </summary>
        public string PageName { get; set; }

        /// <summary>
        /// 纸张高度
        /// </summary>
        public string PageHeight { get; set; }

        /// <summary>
        /// 纸张宽度
        /// </summary>
        public string PageWidth { get; set; }

    }

    /// <summary>
    /// Page size and margins as Length values; the report's GetPageSet returns its page settings in
    /// this form, and SetPage receives them in it.
    /// </summary>
    public class ReportPageDetail
    {
        /// <summary>
        /// 纸张宽度
        /// </summary>
        public Length PageWidth { get; set; }

        /// <summary>
        /// 纸张高度
        /// </summary>
        public Length PageHeight { get; set; }

        /// <summary>
        /// 报表宽度
        /// </summary>
        public Length Width { get; set; }

        /// <summary>
        /// 下页边距
        /// </summary>
        public Length BottomMargin { get; set; }

        /// <summary>
        /// 上页边距
        /// </summary>
        public Length TopMargin { get; set; }

        /// <summary>
        /// 左页边距
        /// </summary>
        public Length LeftMargin { get; set; }

        /// <summary>
        /// 右页边距
        /// </summary>
        public Length RightMargin { get; set; }
    }
}
