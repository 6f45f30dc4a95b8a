// Stand-in for GrapeCity ActiveReports' PageReport, written from this project's report views:
// they open an .rdlx file with new PageReport(FileInfo), change report.Report (parameters,
// page size, table column/row visibility) and write it back with Save(FileInfo). The definition
// is kept as the file's own XML, so Save writes back everything it did not touch.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

[assembly: InternalsVisibleTo("GrapeCity.ActiveReports.Viewer.Wpf.v10")]

namespace GrapeCity.ActiveReports
{
    /// <summary>
    /// A page report (RDLX) loaded from a file.
    /// </summary>
    public class PageReport
    {
        private readonly XDocument xml;

        /// <summary>
        /// Loads the report definition. A missing or malformed file throws, as the viewer code expects.
        /// </summary>
        public PageReport(FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            xml = XDocument.Load(file.FullName, LoadOptions.PreserveWhitespace);
            if (xml.Root == null || xml.Root.Name.LocalName != "Report")
            {
                throw new InvalidDataException("不是报表定义文件: " + file.FullName);
            }
            Name = Path.GetFileNameWithoutExtension(file.Name);
            Report = new PageReportModel.Report(xml.Root);
        }

        /// <summary>
        /// The report definition.
        /// </summary>
        public PageReportModel.Report Report { get; private set; }

        internal string Name { get; private set; }

        /// <summary>
        /// Writes the definition, with the changes made through <see cref="Report"/>, to the file.
        /// </summary>
        public void Save(FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            xml.Save(file.FullName, SaveOptions.DisableFormatting);
        }
    }

    /// <summary>
    /// Asks the caller for the data of one data set while a document runs.
    /// </summary>
    public class LocateDataSourceEventArgs : EventArgs
    {
        internal LocateDataSourceEventArgs(string dataSourceName, string dataSetName)
        {
            DataSourceName = dataSourceName;
            DataSetName = dataSetName;
        }

        /// <summary>Name of the data source the data set queries.</summary>
        public string DataSourceName { get; private set; }

        /// <summary>Name of the data set.</summary>
        public string DataSetName { get; private set; }

        /// <summary>
        /// The rows: a DataTable, DataView, DataSet (first table) or any IEnumerable of objects whose
        /// properties are the data set's fields.
        /// </summary>
        public object Data { get; set; }
    }

    public delegate void LocateDataSourceEventHandler(object sender, LocateDataSourceEventArgs args);
}
