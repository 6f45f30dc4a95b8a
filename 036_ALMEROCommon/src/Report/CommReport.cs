/*
 * Loads a page report definition from a file under the application folder and shows it in a WPF
 * viewer. Callers can then change table column visibility, row visibility and page size and write
 * them back into the file. DisplayReport must run first, since it fills the report, document and
 * path fields that the other members read. Data is fetched on demand: the document's
 * LocateDataSource event goes to OnLocateDataSource, which asks the OnLoadData subscriber for each
 * data set by name. GetColumnVisibility lists columns in the same order that SetColumnVisibility
 * and SetPage consume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports;
using System.IO;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports.Export.Excel.Page;
using Microsoft.Win32; 
using GrapeCity.ActiveReports.Rendering.IO;
using System.Windows;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using ALMERO.Common.Utils;
using System.Windows.Controls;
using MELREVIO.Shared.Utils;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// 报表显示及设置
    /// </summary>
    public class CommReport
    {
        /// <summary>
        /// In-memory definition; the setters change it and Save writes it back to the file.
        /// </summary>
        private PageReport report;
        /// <summary>
        /// RetPage and ExprtOut hand out this field, so they see the document built by the last
        /// DisplayReport call.
        /// </summary>
        private PageDocument document;

        /// <summary>
        /// 报表文件路径
        /// </summary>
        private string path = string.Empty;

        /// <summary>
        /// 显示报表
        /// </summary>
        /// <param name="reportPathName">报表路径</param>
        public PageDocument DisplayReport(GrapeCity.ActiveReports.Viewer.Wpf.Viewer reportviewer, string reportPathName, string pargram = "", List<string> pList = null)
        {
            try
            {
                string rootpath = AppDomain.CurrentDomain.BaseDirectory;
                // The caller's path is appended to the base directory by plain concatenation, and
                // the result is kept in path for later saves.
                path = rootpath + reportPathName;
                report = new PageReport(new FileInfo(path));
                document = new PageDocument(report);
                // Attached before the viewer loads the document, so data requests raised while
                // rendering reach OnLoadData.
                document.LocateDataSource += new LocateDataSourceEventHandler(OnLocateDataSource);
                if (!string.IsNullOrEmpty(pargram))
                {
                    // A single pargram replaces the default of the first report parameter only;
                    // this indexing throws if the report declares no parameters.
                    report.Report.ReportParameters[0].DefaultValue.Values.Clear();
                    report.Report.ReportParameters[0].DefaultValue.Values.Add(pargram);
                }
                if (pList != null)
                {
                    // Each entry replaces the default of the parameter at the same index. This
                    // runs after pargram, so with both given pList[0] wins, and a list longer than
                    // the parameter collection throws.
                    for (int i = 0; i < pList.Count; i++)
                    {
                        report.Report.ReportParameters[i].DefaultValue.Values.Clear();
                        report.Report.ReportParameters[i].DefaultValue.Values.Add(pList[i].ToString());
                    }
                }

                reportviewer.LoadDocument(document);

                return document;
            }
            catch (Exception ex)
            {
                // Any failure while loading or setting parameters is rethrown as a plain Exception
                // carrying only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 报表页面
        /// </summary>
        /// <returns></returns>
        public PageDocument RetPage()
        {
            return document;
        }

        /// <summary>
        /// 报表加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnLocateDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // With no subscriber, args.Data stays unset.
            if (OnLoadData != null)
            {
                // The subscriber gets the data source and data set names the report asks for and
                // returns the data for that set.
                args.Data = OnLoadData.Invoke(new ReportDataSet() { DataSource = args.DataSourceName, DataSet = args.DataSetName });
            }
        }

        /// <summary>
        /// 委托事件处理报表数据
        /// </summary>
        public event LoadDataDelegate OnLoadData;

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="exprtoutName">导出文件名</param>
        /// <param name="type">类型(1-综合)</param>
        public void ExprtOut(string exprtoutName, int type = 0)
        {
            ReportExport.ExprtOut(document, exprtoutName, type);
        }

        /// <summary>
        /// 设置表头字段显示及隐藏
        /// </summary>
        /// <param name="hidList"></param>
        public void SetColumnVisibility(List<string> hidList)
        {
            // Needs a report item named Table1 that is a Table; First throws if no item has that
            // name.
            TableColumnCollection Columns = (report.Report.Body.ReportItems.Where(x => x.Name == "Table1").First() as Table).TableColumns;

            for (int i = 0; i < Columns.Count; i++)
            {
                // Columns beyond the list are reset to "false", i.e. shown. Example: 5 columns and
                // hidList ["true","false"] hide column 0 and show columns 1 to 4.
                if (i > hidList.Count - 1)
                {
                    Columns[i].Visibility.Hidden = "false";
                }
                else
                {
                    Columns[i].Visibility.Hidden = hidList[i];
                }
            }
            // Writes the definition back over the file loaded by DisplayReport, so the setting
            // persists for later loads.
            report.Save(new FileInfo(path));
        }

        /// <summary>
        /// 补写：首次提交缺少此重载，按调用方（023 GoodsInPriceChangeRptView 按统计方式显示或隐藏“供应商”列）写出：
        /// 表头第一行里文字等于 columnHeader 的单元格所在的列，设其隐藏表达式（"true"/"false"），同样写回报表文件
        /// </summary>
        public void SetColumnVisibility(string columnHeader, string hidden)
        {
            Table table = report.Report.Body.ReportItems.Where(x => x.Name == "Table1").First() as Table;
            var cells = table.Header.TableRows[0].TableCells;
            // Bounded by both counts, so a header row with more cells than the table has columns
            // does not index past the columns.
            for (int i = 0; i < cells.Count && i < table.TableColumns.Count; i++)
            {
                var box = cells[i].ReportItems.FirstOrDefault() as GrapeCity.ActiveReports.PageReportModel.TextBox;
                // Each column whose first header cell holds a text box with exactly this text gets
                // the expression. With no match nothing changes, but the file is still saved.
                if (box != null && box.Value != null && box.Value.ToString() == columnHeader)
                {
                    table.TableColumns[i].Visibility.Hidden = hidden;
                }
            }
            report.Save(new FileInfo(path));
        }

        /// <summary>
        /// 补写：首次提交缺少此方法，按调用方（ReportColumnVm 构造时取列表、保存时按同一顺序交回 SetPage）写出：
        /// 获取表头字段显示及隐藏（与 SetColumnVisibility 顺序一致，未设隐藏的列为显示），表头名取表头第一行该列单元格的文字
        /// </summary>
        /// <returns></returns>
        public System.Collections.ObjectModel.ObservableCollection<ReportColumn> GetColumnVisibility()
        {
            System.Collections.ObjectModel.ObservableCollection<ReportColumn> colList = new System.Collections.ObjectModel.ObservableCollection<ReportColumn>();
            Table table = report.Report.Body.ReportItems.Where(x => x.Name == "Table1").First() as Table;
            // A table without header rows gives empty column names instead of throwing.
            var cells = table.Header.TableRows.Count > 0 ? table.Header.TableRows[0].TableCells : new List<TableCell>();
            for (int i = 0; i < table.TableColumns.Count; i++)
            {
                var box = i < cells.Count ? cells[i].ReportItems.FirstOrDefault() as GrapeCity.ActiveReports.PageReportModel.TextBox : null;
                // A column with no hidden expression is reported as "false", which ReportColumn
                // turns into a selected, shown column.
                colList.Add(new ReportColumn()
                {
                    ColumnName = box == null || box.Value == null ? string.Empty : box.Value.ToString(),
                    HidValue = table.TableColumns[i].Visibility.Hidden == null ? "false" : table.TableColumns[i].Visibility.Hidden.ToString()
                });
            }
            return colList;
        }

        /// <summary>
        /// 设置行隐藏及显示
        /// </summary>
        /// <param name="hidList"></param>
        /// <param name="path"></param>
        public void SetRowVisibility(List<string> hidList, string path)
        {

            TableRowCollection TableRows = (report.Report.Body.ReportItems.Where(x => x.Name == "Table1").First() as Table).Details.TableRows;
            for (int i = 0; i < TableRows.Count; i++)
            {
                TableRow rows = TableRows[i];
                if (i > hidList.Count - 1)
                {
                    rows.Visibility.Hidden = "false";
                }
                else
                {
                    rows.Visibility.Hidden = hidList[i];
                }
            }
            // Saves to the path argument, not to the path field filled by DisplayReport.
            report.Save(new FileInfo(path)); 
        }

        /// <summary>
        /// 获取页面设置
        /// </summary>
        /// <returns></returns>
        public ReportPageDetail GetPageSet()
        {
            ReportPageDetail pageDetail = new ReportPageDetail();
            pageDetail.PageWidth = report.Report.PageWidth;
            pageDetail.PageHeight = report.Report.PageHeight;
            pageDetail.Width = report.Report.Width;
            pageDetail.BottomMargin = report.Report.BottomMargin;
            pageDetail.TopMargin = report.Report.TopMargin;
            pageDetail.LeftMargin = report.Report.LeftMargin;
            pageDetail.RightMargin = report.Report.RightMargin;

            return pageDetail;
        }

        /// <summary>
        /// 设置页面
        /// </summary>
        /// <param name="rpd">纸张大小设置等</param>
        /// <param name="isAll">是否全局显示</param>
        public void SetPageInfo(ReportPageDetail rpd, bool isAll)
        {
            report.Report.PageWidth = rpd.PageWidth;
            report.Report.PageHeight = rpd.PageHeight;
            // Paper size is always applied; body width and margins only when isAll is true. Unlike
            // SetPage, nothing is saved, so the change lasts only as long as this report object.
            if (isAll)
            {
                report.Report.Width = rpd.Width;
                report.Report.BottomMargin = rpd.BottomMargin;
                report.Report.TopMargin = rpd.TopMargin;
                report.Report.LeftMargin = rpd.LeftMargin;
                report.Report.RightMargin = rpd.RightMargin;
            }
        }

        /// <summary>
        /// 报表页面设置
        /// </summary>
        /// <param name="hidList">字段显示隐藏集合</param>
        /// <param name="rpd">纸张大小设置等</param>
        /// <param name="isAll">是否全局显示</param>
        public void SetPage(List<string> hidList, ReportPageDetail rpd, bool isAll)
        {
            report.Report.PageWidth = rpd.PageWidth;
            report.Report.PageHeight = rpd.PageHeight;
            if (isAll)
            {
                report.Report.Width = rpd.Width;
                report.Report.BottomMargin = rpd.BottomMargin;
                report.Report.TopMargin = rpd.TopMargin;
                report.Report.LeftMargin = rpd.LeftMargin;
                report.Report.RightMargin = rpd.RightMargin;
            }

            // Column expressions follow the same rule as SetColumnVisibility, and one Save writes
            // both the page and column changes.
            TableColumnCollection Columns = (report.Report.Body.ReportItems.Where(x => x.Name == "Table1").First() as Table).TableColumns;

            for (int i = 0; i < Columns.Count; i++)
            {
                if (i > hidList.Count - 1)
                {
                    Columns[i].Visibility.Hidden = "false";
                }
                else
                {
                    Columns[i].Visibility.Hidden = hidList[i];
                }
            }

            report.Save(new FileInfo(path));
        }
    }
}
