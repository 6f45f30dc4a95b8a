/*
 * Exports a list of objects to legacy .xls workbooks with NPOI, using a save dialog to choose the
 * path and message boxes to report results. ExportToExcelByNPOI maps each key of customExportData
 * to a property path read by reflection on T, writes the dictionary values as a styled header row,
 * and passes each value through a caller callback before formatting it into a text or numeric
 * cell. ExcelPartial drives paged export: it fetches pages from a callback, and for each page
 * either starts a new workbook or reopens the file just written and appends rows. Once rowCount
 * rows are reached it moves on to numbered sibling files. Paths and the open workbook live in
 * instance fields, so SetSavePath must succeed before any GenerateExcel call.
 */
using log4net;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace MELREVIO.Shared.Utils
{
    /// <summary>
    /// T is the row type whose public properties are read by name; every export step shares the
    /// fields below, so one instance serves one export at a time.
    /// </summary>
    public class ExportToExcelByNPOI<T, U> where T : class where U : List<T>
    {
        private static readonly ILog log = log4net.LogManager.GetLogger(typeof(ExportToExcelByNPOI<T, U>));
        /// <summary>
        /// Keys are property names or dot-separated property paths on T (a plain name may carry an
        /// '@', which is removed); values are the header texts. Dictionary enumeration order sets
        /// the column order.
        /// </summary>
        public Dictionary<string, string> customExportData;
        /// <summary>
        /// The rows written by the next GenerateExcel call; in paged export this holds only the
        /// current page.
        /// </summary>
        public List<T> dataToExport;
        /// <summary>
        /// Workbook being filled; created or reopened by CreateExcelRef and written by SaveExcel,
        /// and the paged SaveExcel sets it to null after writing.
        /// </summary>
        private HSSFWorkbook _book;
        private ISheet _sheet;
        private string sheetName;
        private string filePath;
        /// <summary>
        /// File name without directory from the dialog, used only in the paged completion message.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Target of paged writes: filePath for the first file, or a numbered sibling such as
        /// Report_1.xls once rowCount is exceeded.
        /// </summary>
        private string lastPath;

        /// <summary>
        /// On confirm it stores the sheet name and paths and returns true; on cancel it returns
        /// false and leaves every field unchanged. ShowDialog returns bool?, so both null and false
        /// count as cancel.
        /// </summary>
        public bool SetSavePath(string _sheetName)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            var defaultExt = "xls";
            sfd.DefaultExt = defaultExt;
            // Yields "Excel files (*.xls)|*.xls|All files (*.*)|*.*": {1} inserts the label and
            // {0} the extension.
            sfd.Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*",
                                     defaultExt, "Excel");
            sfd.FileName = _sheetName;
            sfd.FilterIndex = 1;
            if (sfd.ShowDialog() == true)
            {
                this.sheetName = _sheetName;
                this.filePath = sfd.FileName;
                this.lastPath = this.filePath;
                this.fileName = sfd.SafeFileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 不分部分数据写入Excel
        /// </summary>
        /// <param name="dataTransformFunc"></param>
        public void GenerateExcel(Func<string, System.Object, System.Object> dataTransformFunc)
        {
            // Single-shot export: builds a new workbook, writes header and all rows, and saves to
            // filePath in one pass. A null or empty dataToExport only shows a message, and no file
            // is written.
            try
            {
                if (dataToExport != null && dataToExport.Count > 0)
                {
                    CreateExcelRef();
                    FillSheet(dataTransformFunc);
                    SaveExcel();
                }
                else
                {
                    MessageBox.Show("导出数据为空！");
                }
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                // The locked-file case is recognised by the message text, checked in both Chinese
                // and English wording; any other failure gets the generic error message.
                if (e.Message.Contains("正由另一进程使用") || e.Message.Contains("because it is being used"))
                {
                    MessageBox.Show("正由另一进程使用,导出失败！");
                }
                else
                {
                    MessageBox.Show("导出excel时出错！");
                }
            }
        }

        /// <summary>
        /// 部分数据写入Excel
        /// </summary>
        /// <param name="dataTransformFunc"></param>
        /// <param name="startIndex"></param>
        /// <param name="rowCount"></param>
        public void GenerateExcel(Func<string, System.Object, System.Object> dataTransformFunc, int startIndex, int rowCount, bool isLast, ref bool flag)
        {
            // Paged export of one page. startIndex is the page's global row offset, rowCount the
            // rows per file; flag is the caller's loop condition.
            try
            {
                string childFileName = ".xls";
                // Maps the global offset to a file and an in-file offset. Example: with rowCount
                // 10000, startIndex 11000 gives "_1.xls" and offset 1000; startIndex 5000 stays
                // ".xls" with offset 5000.
                if (startIndex >= rowCount)
                {
                    childFileName = "_" + startIndex / rowCount + ".xls";
                    startIndex = startIndex % rowCount;
                }
                if (dataToExport != null && dataToExport.Count > 0)
                {
                    // Offset 0 is the first page of a file, so a new workbook with a header row is
                    // created; any other offset reopens lastPath and appends.
                    if (startIndex == 0)
                    {
                        CreateExcelRef(true, childFileName);
                        FillSheet(dataTransformFunc, startIndex, true);
                    }
                    else
                    {
                        CreateExcelRef(false, "");
                        FillSheet(dataTransformFunc, startIndex, false);
                    }

                    // isLast only decides whether the completion message is shown.
                    SaveExcel(isLast);
                }
                else
                {
                    MessageBox.Show("导出数据为空！");
                }
            }
            catch (Exception e)
            {
                // Clearing the caller's flag stops ExcelPartial from requesting further pages
                // after a failure.
                flag = false;
                log.Error(e.Message, e);
                if (e.Message.Contains("正由另一进程使用") || e.Message.Contains("because it is being used"))
                {
                    MessageBox.Show(lastPath + "正由另一进程使用,导出失败！");
                }
                else
                {
                    MessageBox.Show("导出excel时出错！");
                }
            }
        }

        #region Privater Functions

        private void SaveExcel()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // FileMode.Create overwrites any existing file at filePath.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    _book.Write(fs);
                    MessageBox.Show("导出完成！");
                }
            }
        }
        /// <summary>
        /// Writes the page to lastPath, then drops the workbook so the next page reloads it from
        /// disk through CreateExcelRef(false). Exceptions are rethrown so GenerateExcel reports
        /// them.
        /// </summary>
        private void SaveExcel(bool isEnd)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    using (FileStream fs = new FileStream(lastPath, FileMode.Create, FileAccess.Write))
                    {
                        // Replace removes every ".xls" in the name, not just the extension.
                        fileName = fileName.Replace(".xls", "");
                        _book.Write(fs);
                        _book = null;
                        if (isEnd)
                        {
                            MessageBox.Show(fileName + "导出完成！");
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        private void FillSheet(Func<string, System.Object, System.Object> dataTransformFunc)
        {
            //创建表头
            object[] header = CreateHeader(customExportData);
            //操作数据
            WriteData(header, dataTransformFunc);
        }

        /// <summary>
        /// isStart is true only for a new file; appended pages keep the header already in row 0.
        /// </summary>
        private void FillSheet(Func<string, System.Object, System.Object> dataTransformFunc, int startIndex, bool isStart)
        {
            //创建表头
            object[] header;
            header = CreateHeader(customExportData, isStart);

            //操作数据
            WriteData(header, dataTransformFunc, startIndex);
        }

        /// <summary>
        /// Row i goes to sheet row i + 1 because row 0 holds the header. Each column's value is
        /// read from the item, passed to the callback, formatted, and written as a cell.
        /// </summary>
        private void WriteData(object[] header, Func<string, object, object> dataTransformFunc)
        {
            //循环回去组装填充数据
            var resultData = new object[dataToExport.Count, header.Length];
            for (var i = 0; i < dataToExport.Count; i++)
            {
                //创建excel行
                IRow row = this._sheet.CreateRow(i + 1);
                var dataItem = dataToExport[i];
                for (int j = 0; j < header.Length; j++)
                {
                    var headerItem = header[j].ToString();
                    object propertyObj = dataItem;
                    // Dotted keys walk a property chain, each segment looked up on the runtime
                    // type of the previous value. For "Order.Customer.Name", a null Customer stops
                    // the walk and leaves null, which becomes an empty cell.
                    if (headerItem.Contains('.'))
                    {
                        var subProperties = headerItem.Split('.');
                        Type subPropertiType = typeof(T);
                        foreach (var subp in subProperties)
                        {
                            // A segment that names no readable property throws, and the export
                            // ends in GenerateExcel's error message.
                            propertyObj = subPropertiType.InvokeMember(subp, System.Reflection.BindingFlags.GetProperty, null, propertyObj, null);
                            if (propertyObj == null)
                            {
                                break;
                            }
                            subPropertiType = propertyObj.GetType();
                        }
                    }
                    else
                    {
                        // Replace removes every '@', not only a leading one, and the stripped name
                        // is also what the callback receives.
                        if (headerItem.StartsWith("@"))
                        {
                            headerItem = headerItem.Replace("@", "");
                        }
                        propertyObj = typeof(T).InvokeMember(headerItem, System.Reflection.BindingFlags.GetProperty, null, propertyObj, null);
                    }
                    //获取数据转换时传过来的数据数组
                    //通过回调函数处理数据转换问题(没处理用原数据)
                    propertyObj = dataTransformFunc.Invoke(headerItem, propertyObj);

                    // The callback's result is formatted here; a null result becomes an empty
                    // string, so it ends up as a blank text cell.
                    resultData[i, j] = propertyObj == null ? "" : CommonDataFormat(propertyObj);

                    if (resultData[i, j].GetType().Equals(typeof(string)))
                    {
                        var data = resultData[i, j].ToString();
                        row.CreateCell(j).SetCellValue(data);
                    }
                    else
                    {
                        row.CreateCell(j).SetCellValue(Convert.ToDouble(resultData[i, j]));
                    }
                }
            }

            // Column sizing happens only in the single-shot path; paged export leaves default
            // widths.
            AutoSizeColumn_CN((int)(header.Length - 1));
        }

        private void WriteData(object[] header, Func<string, object, object> dataTransformFunc, int startIndex)
        {
            //循环回去组装填充数据
            var resultData = new object[dataToExport.Count, header.Length];
            for (var i = 0; i < dataToExport.Count; i++)
            {
                //创建excel行
                IRow row = this._sheet.CreateRow(startIndex + i + 1);
                var dataItem = dataToExport[i];
                for (int j = 0; j < header.Length; j++)
                {
                    var headerItem = header[j].ToString();
                    object propertyObj = dataItem;
                    if (headerItem.Contains('.'))
                    {
                        var subProperties = headerItem.Split('.');
                        Type subPropertiType = typeof(T);
                        foreach (var subp in subProperties)
                        {
                            propertyObj = subPropertiType.InvokeMember(subp, System.Reflection.BindingFlags.GetProperty, null, propertyObj, null);
                            if (propertyObj == null)
                            {
                                break;
                            }
                            subPropertiType = propertyObj.GetType();
                        }
                    }
                    else
                    {
                        if (headerItem.StartsWith("@"))
                        {
                            headerItem = headerItem.Replace("@", "");
                        }
                        propertyObj = typeof(T).InvokeMember(headerItem, System.Reflection.BindingFlags.GetProperty, null, propertyObj, null);
                    }
                    //获取数据转换时传过来的数据数组
                    //通过回调函数处理数据转换问题(没处理用原数据)
                    propertyObj = dataTransformFunc.Invoke(headerItem, propertyObj);

                    resultData[i, j] = propertyObj == null ? "" : CommonDataFormat(propertyObj);
                    if (resultData[i, j].GetType().Equals(typeof(string)))
                    {
                        var data = resultData[i, j].ToString();
                        row.CreateCell(j).SetCellValue(data);
                    }
                    else
                    {
                        row.CreateCell(j).SetCellValue(Convert.ToDouble(resultData[i, j]));
                    }
                }
            }
        }

        /// <summary>
        /// Dates become "yyyy/MM/dd HH:mm" text. Double and float are rounded to two decimals, so
        /// 3.14159 becomes 3.14. Other values pass through unchanged.
        /// </summary>
        private object CommonDataFormat(object data)
        {
            object result = null;
            if (data == null)
            {
                result = null;
                return result;
            }
            // Matching on the type's full name means only exactly DateTime, Double and Single are
            // converted; decimal and integer values pass through as they are.
            switch (data.GetType().FullName)
            {
                case "System.DateTime":
                    result = ((DateTime)(data)).ToString("yyyy/MM/dd HH:mm");
                    break;
                case "System.Double":
                    result = Math.Round((double)data, 2);
                    break;
                case "System.Single":
                    result = Math.Round((float)data, 2);
                    break;
                default:
                    result = data;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Splits the dictionary into display texts, written to row 0 with the header style, and
        /// property keys, returned in the same order so that column j of the header matches column
        /// j of the data.
        /// </summary>
        private object[] CreateHeader(Dictionary<string, string> customExportData)
        {
            var properties = typeof(T).GetProperties();
            object[] header = new object[customExportData.Count];
            object[] propertiesHeader = new object[customExportData.Count];

            #region 获取到属性名称 和需要显示的行列名
            int i = 0;
            foreach (var kv in customExportData)
            {
                var header1 = kv.Value.ToString();
                header[i] = header1;
                propertiesHeader[i] = kv.Key.ToString();
                i++;
            }
            #endregion

            IRow row;
            row = _sheet.CreateRow(0);
            for (int j = 0; j < header.Length; j++)
            {
                row.CreateCell(j).SetCellValue(header[j].ToString());
                // GetHeaderStyle is called per cell, so each header cell gets its own newly
                // created style and font in the workbook.
                row.GetCell(j).CellStyle = GetHeaderStyle();
            }

            return propertiesHeader;
        }

        /// <summary>
        /// 部分数据创建表头
        /// </summary>
        /// <param name="customExportData"></param>
        /// <returns></returns>
        private object[] CreateHeader(Dictionary<string, string> customExportData, bool isStart)
        {
            var properties = typeof(T).GetProperties();
            object[] header = new object[customExportData.Count];
            object[] propertiesHeader = new object[customExportData.Count];
            #region 获取到属性名称 和需要显示的行列名
            int i = 0;
            foreach (var kv in customExportData)
            {
                var header1 = kv.Value.ToString();
                header[i] = header1;
                propertiesHeader[i] = kv.Key.ToString();
                i++;
            }
            #endregion

            // Header texts are only written for a new file; the keys are returned in every case
            // because WriteData needs them.
            if (isStart)
            {
                IRow row;
                row = _sheet.CreateRow(0);
                for (int j = 0; j < header.Length; j++)
                {
                    row.CreateCell(j).SetCellValue(header[j].ToString());
                    row.GetCell(j).CellStyle = GetHeaderStyle();
                }
            }
            return propertiesHeader;
        }

        /// <summary>
        /// NPOI widths are in 1/256 of a character. Each column starts from NPOI's auto size, then
        /// widens to the byte length in Encoding.Default of its longest data cell. Example: auto
        /// size 15 and a 20-byte cell give 20, set as 20*256+256 = 5376.
        /// </summary>
        private void AutoSizeColumn_CN(Int32 maxColumn)
        {
            for (int columnIndex = 0; columnIndex <= maxColumn; columnIndex++)
            {
                _sheet.AutoSizeColumn(columnIndex);
                int columnWidth = _sheet.GetColumnWidth(columnIndex) / 256;

                // Starts at row 1, so header text counts only through AutoSizeColumn. Rows missing
                // in the range are created empty so GetCell can be called on them.
                for (int rowIndex = 1; rowIndex <= _sheet.LastRowNum; rowIndex++)
                {
                    IRow currentRow;
                    if (_sheet.GetRow(rowIndex) == null)
                    {
                        currentRow = _sheet.CreateRow(rowIndex);
                    }
                    else
                    {
                        currentRow = _sheet.GetRow(rowIndex);
                    }
                    if (currentRow.GetCell(columnIndex) != null)
                    {
                        ICell currentCell = currentRow.GetCell(columnIndex);
                        int length = System.Text.Encoding.Default.GetBytes(currentCell.ToString()).Length;
                        if (columnWidth < length)
                        {
                            columnWidth = length;
                        }
                    }
                }
                // Capped at 254 characters, plus one character of padding added below.
                if (columnWidth > 254) columnWidth = 254;
                _sheet.SetColumnWidth(columnIndex, columnWidth * 256 + 256);
            }
        }

        /// <summary>
        /// 获取表头样式
        /// </summary>
        /// <returns></returns>
        private ICellStyle GetHeaderStyle()
        {

            // Centred header style with a bold 12-point font; each call adds a new style and font
            // to the workbook.
            ICellStyle style = _book.CreateCellStyle();
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

            IFont font = _book.CreateFont();
            font.FontHeightInPoints = 12;
            font.Boldweight = 50;
            font.IsBold = true;

            style.FillBackgroundColor = (short)12;
            style.SetFont(font);
            return style;
        }

        private void CreateExcelRef()
        {
            _book = new HSSFWorkbook();
            _sheet = _book.CreateSheet(sheetName);
        }

        /// <summary>
        /// isCreate starts a new file and recomputes lastPath. ".xls" keeps filePath; a suffix such
        /// as "_2.xls" on Report.xls gives Report_2.xls in the same directory.
        /// </summary>
        private void CreateExcelRef(bool isCreate, string childFileName = "")
        {
            if (isCreate)
            {
                lastPath = childFileName == ".xls" ? filePath : Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + childFileName);

                //如果是第一次分部分导出则创建Excle文件
                _book = new HSSFWorkbook();
                _sheet = _book.CreateSheet(sheetName);
            }
            else
            {
                //从已有的Excle中进行读取
                FileStream fs_rd = new FileStream(lastPath, FileMode.Open, FileAccess.Read);

                // Reopens the file saved by the previous page, so that save must have finished.
                // Sheet 0 is the only sheet this class creates.
                _book = new HSSFWorkbook(fs_rd);
                _sheet = _book.GetSheetAt(0);
            }
        }

        #endregion Privater Functions
    }

    public class ExportToExcel
    {
        /// <summary>
        /// CreateExportDataSoure takes a 1-based page number and returns that page's rows. Page 1
        /// is fetched once as an emptiness probe before any dialog is shown, then fetched again in
        /// the loop.
        /// </summary>
        public static void ExcelPartial<T, U>(string exportName, Dictionary<string, string> customExportData, Func<int, List<T>> CreateExportDataSoure, Func<string, Object, Object> DataTransformFunc, Action beginAction, Action endActoin = null, int partialCount = 1000, int rowCount = 10000) where T : class where U : List<T>
        {
            var count = CreateExportDataSoure.Invoke(1);
            if (count.Count <= 0)
            {
                MessageBox.Show("导出数据为空！");
                return;
            }
            ExportToExcelByNPOI<T, U> exportor = new ExportToExcelByNPOI<T, U>();

            // Cancelling the dialog ends the export before beginAction runs.
            if (exportor.SetSavePath(exportName))
            {

                // Null callbacks are replaced with no-ops so they can be invoked unconditionally.
                if (beginAction == null)
                {
                    beginAction = () => { return; };
                }
                beginAction.Invoke();
                if (endActoin == null)
                {
                    endActoin = () => { return; };
                }

                #region 根据参数拆分计算需要导出几个Excel文档
                int execount = 1;
                bool flag = true;
                exportor.customExportData = customExportData;
                // The page loop and endActoin are both handed to AsyncLoadData.LoadData.
                var asynload = new Shared.Thread.AsyncLoadData();
                asynload.LoadData(() =>
                {
                    // A page shorter than partialCount is treated as the last one. Example: pages
                    // of 1000, 1000 and 400 rows end on the third, which is written with isLast
                    // true. When the total is an exact multiple, the final page fetched is empty,
                    // and it ends the loop with the empty-data message.
                    while (flag)
                    {
                        exportor.dataToExport = CreateExportDataSoure.Invoke(execount);
                        if (exportor.dataToExport.Count < partialCount)
                        {
                            flag = false;
                        }
                        // Global offset of this page: with partialCount 1000, page 3 starts at row
                        // 2000. Passing !flag marks the last page, and ref flag lets a failure
                        // stop the loop.
                        exportor.GenerateExcel(DataTransformFunc, partialCount * (execount - 1), rowCount, !flag, ref flag);
                        execount++;
                    }
                }, endActoin);
                #endregion

            }
        }
    }
}
