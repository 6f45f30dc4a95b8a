/*
 * Asks the user for a target file and renders a page document into a single-sheet, unpaginated XLS
 * workbook there. Cancelling the dialog does nothing. Any error during rendering is logged and
 * reported with a message box, and no exception leaves the method.
 */
using System;
using System.IO;
using System.Windows;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Rendering.IO;
using log4net;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// 报表导出
    /// </summary>
    public class ReportExport
    {
        /// <summary>
        /// 导出报表为Excel文件
        /// </summary>
        /// <param name="document">报表文档</param>
        /// <param name="exprtoutName">导出文件名</param>
        /// <param name="type">类型(1-综合)</param>
        public static void ExprtOut(PageDocument document, string exprtoutName = "", int type = 0)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                saveDialog.Filter = "*.xls|.xls";
                if (!string.IsNullOrEmpty(exprtoutName))
                {
                    // Type 1 prefixes the suggested name, e.g. "Sales" becomes "综合-Sales"; an
                    // empty name leaves the dialog's default.
                    saveDialog.FileName = type == 1 ? "综合-" + exprtoutName : exprtoutName;
                }
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ExcelRenderingExtensionSettings settings = new ExcelRenderingExtensionSettings();
                    settings.FileFormat = FileFormat.Xls;
                    settings.MultiSheet = false;
                    settings.Pagination = false;
                    ExcelRenderingExtension excelExtension = new ExcelRenderingExtension();
                    // The provider gets the chosen folder, and the chosen name without its
                    // extension as the base name for the rendered output.
                    FileStreamProvider provider = new FileStreamProvider(new DirectoryInfo(saveDialog.FileName).Parent, Path.GetFileNameWithoutExtension(new DirectoryInfo(saveDialog.FileName).Name));
                    document.Render(excelExtension, provider, settings.GetSettings());
                    MessageBox.Show("文件已经成功导出！");
                }
            }
            catch (Exception ex)
            {
                LogManager.GetLogger(typeof(CommReport)).Error(ex.Message, ex);
                MessageBox.Show("导出文件错误请检查相关设置！");
            }
        }
    }
}
