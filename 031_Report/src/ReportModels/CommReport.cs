/*
 * Loads an ActiveReports page report (.rdlx) from the AR folder under the application base
 * directory, wraps it in a PageDocument and shows it in a WPF viewer. The document asks for its
 * data through LocateDataSource, and this class forwards that request to whoever subscribed to
 * OnLoadData. The report and document fields keep the last loaded report, so DisplayReport must
 * run before RetPage or ExprtOut has anything to work on. ExprtOut renders that same document into
 * a single-sheet .xls file whose path the user picks in a save dialog.
 */
using System;
using System.Collections.Generic;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports.Extensibility;
using GrapeCity.ActiveReports.Rendering.IO;
using GrapeCity.ActiveReports.Rendering;
using GrapeCity.ActiveReports.Document;
using System.IO;
using System.Windows.Forms;

using GrapeCity.ActiveReports.Export.Excel.Page;

namespace Report.ReportModels
{
    public class CommReport
    {
        private PageReport report;

        /// <summary>
        /// Replaced on every DisplayReport call; RetPage and ExprtOut both see null until the first
        /// call.
        /// </summary>
        private PageDocument document;

        //定义一个事件提供数据
        public event LoadDataDelegate OnLoadData;

        /// <summary>
        /// reportPathName is relative to the AR folder; pargram and pList only overwrite the
        /// default values of the report's own parameters before the viewer loads the document.
        /// </summary>
        public PageDocument DisplayReport(GrapeCity.ActiveReports.Viewer.Wpf.Viewer reportviewer, string reportPathName, string pargram = "", List<string> pList = null)
        {
            try
            {
                string appPath = System.AppDomain.CurrentDomain.BaseDirectory + @"AR\";

                report = new PageReport(new System.IO.FileInfo(appPath + reportPathName));
                document = new PageDocument(report);
                document.LocateDataSource += new LocateDataSourceEventHandler(OnLocateDataSource);
                // pargram sets parameter 0, and pList runs afterwards, so both together leave
                // pList[0] in parameter 0; e.g. pargram "X" with pList {"A","B"} ends with "A" and
                // "B".
                if (!string.IsNullOrEmpty(pargram))
                {
                    report.Report.ReportParameters[0].DefaultValue.Values.Clear();
                    report.Report.ReportParameters[0].DefaultValue.Values.Add(pargram);
                }
                if (pList != null)
                {
                    // Entries map to parameters by position, so a list longer than the report's
                    // parameter collection throws and is caught below.
                    for (int i = 0; i < pList.Count; i++)
                    {
                        report.Report.ReportParameters[i].DefaultValue.Values.Clear();
                        report.Report.ReportParameters[i].DefaultValue.Values.Add(pList[i].ToString());
                    }
                }
                reportviewer.LoadDocument(document);
                return document;
            }
            catch (Exception err)
            {
                // Only the message is carried into the new exception; the original exception type
                // is not kept.
                throw new Exception(err.Message);
            }
        }

        public PageDocument RetPage()
        {
            return document;
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnLocateDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if (OnLoadData != null)
            {
                // Handlers get the data source and data set names and return the object bound as
                // data; with no subscriber, args.Data is left unset.
                args.Data = OnLoadData(new ReportDataSet() { DataSource = args.DataSourceName, DataSet = args.DataSetName });
            }
        }

        public void ExprtOut(string exprtoutName)
        {

            try
            {

                //保存文件
                SaveFileDialog fileDialog = new SaveFileDialog();

                //定义弹出路径
                fileDialog.Filter = "*.xls|.xls"; //定义文件类型 
                fileDialog.FileName = exprtoutName;//文件名
                if (fileDialog.ShowDialog() == DialogResult.OK)//显示文件栏
                {

                    var settings = new ExcelRenderingExtensionSettings();

                    settings.FileFormat = FileFormat.Xls;

                    settings.MultiSheet = false;
                    //声明Excel的导出功能 
                    ExcelRenderingExtension excelExt = new ExcelRenderingExtension();
                    // The output folder is the parent of the chosen path and the base name is the
                    // chosen file name without its extension; the renderer writes its files there.
                    FileStreamProvider streamProvider = new FileStreamProvider(
                    new System.IO.DirectoryInfo(fileDialog.FileName).Parent, System.IO.Path.GetFileNameWithoutExtension(new System.IO.DirectoryInfo(fileDialog.FileName).Name));
                    document.Render(excelExt, streamProvider, settings.GetSettings());

                    System.Windows.MessageBox.Show("文件已经成功导出！");
                }
            }
            catch (Exception)
            {
                // Any failure in the dialog or the rendering ends here with a message box, and
                // nothing is rethrown to the caller.
                System.Windows.MessageBox.Show("导出文件错误请检查相关设置！");
                return;
            }
        }
    }
}
