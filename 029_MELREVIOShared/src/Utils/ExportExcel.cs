/*
 * Writes a list of T to an .xlsx workbook built with NPOI at a path the user picks. The data comes
 * either from one in-memory list or page by page from a caller-supplied paging delegate. Columns
 * come from T's public properties, each of which must carry a DescriptionAttribute of the form
 * "Header,Position" with a 1-based position that sets the header text and column order. Building
 * the sheets, sizing the columns and writing the file run inside AsyncLoadData's work callback,
 * and its second callback shows a completion message when flag is set. The workbook, sheet, data
 * and path live in fields that each export overwrites.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using MELREVIO.Shared.Thread;

namespace MELREVIO.Shared.Utils
{
    public class ExportExcel<T>
    {
        private string _savepath;
        private string _sheetname;

        private List<T> _datalist;

        private IWorkbook _workbook;
        private ISheet _sheet;
        private IRow _row;
        private ICell _cell;

        /// <summary>
        /// Set true once a workbook has been written and never cleared, so it stays true for later
        /// exports on the same instance.
        /// </summary>
        private bool flag;

        /// <summary>
        /// Rows requested per call of the paging delegate; each page becomes its own sheet.
        /// </summary>
        private int pagesize=10000;

        /// <summary>
        /// An empty list ends with a message before the dialog opens. Otherwise the chosen path,
        /// sheet name and data are stored in fields for ExportData, and cancelling the dialog does
        /// nothing.
        /// </summary>
        public void Export(string sheetname, List<T> datalist)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string exportType = "xlsx";
            saveFileDialog.DefaultExt = exportType;
            saveFileDialog.Filter = string.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", exportType, "Excel");
            saveFileDialog.FileName = sheetname;
            saveFileDialog.FilterIndex = 1;

            if (datalist.Count == 0)
            {
                MessageBox.Show("没有数据");
                return;
            }

            if (saveFileDialog.ShowDialog() == true)
            {
                _savepath = saveFileDialog.FileName;
                _sheetname = sheetname;
                _datalist = datalist;
                ExportData();
            }
        }

        /// <summary>
        /// Uses the same dialog setup as Export; returns false on cancel, so ExportPage skips the
        /// export and _savepath keeps its old value.
        /// </summary>
        private bool SelectExcelPath(string filename)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string exportType = "xlsx";
            saveFileDialog.DefaultExt = exportType;
            saveFileDialog.Filter = string.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", exportType, "Excel");
            saveFileDialog.FileName = filename;
            saveFileDialog.FilterIndex = 1;

            if (saveFileDialog.ShowDialog() == true)
            {
                _savepath = saveFileDialog.FileName;
                return true;
            }

            return false;
        }

        private void ExportData()
        {
            AsyncLoadData async = new AsyncLoadData();
            async.LoadData(() =>
            {
                _workbook = new XSSFWorkbook();
                _sheet = _workbook.CreateSheet(_sheetname);

                string[] properties;
                // Slots are indexed by position minus one; for example [Description("Guest,2")] on
                // a property puts that property in the second column under the header "Guest".
                PropertyInfo[] headerInfo = typeof(T).GetProperties();
                PropertyInfo[] sortInfo = new PropertyInfo[headerInfo.Length];
                properties = new string[headerInfo.Length];
                //给sortInfo,properties 赋值对表格进行排序
                for (int i = 0; i < headerInfo.Length; i++)
                {
                    // A property without a DescriptionAttribute makes the cast yield null and the
                    // Description read throw. A description that does not split into exactly two
                    // parts is skipped.
                    string[] des = ((DescriptionAttribute)Attribute.GetCustomAttribute(headerInfo[i], typeof(DescriptionAttribute))).Description.Split(',');
                    if (des.Length == 2)
                    {
                        int index = Convert.ToInt32(des[1]);
                        // Positions above the property count are ignored; zero or a negative
                        // position indexes before the array and throws, and non-numeric text makes
                        // Convert throw.
                        if (index <= headerInfo.Length)
                        {
                            sortInfo[index - 1] = headerInfo[i];
                            properties[index - 1] = des[0];
                        }
                    }
                }

                _row = _sheet.CreateRow(0);
                int idx = 0;
                for (int j = 0; j < properties.Length; j++)
                {
                    _cell = _row.CreateCell(idx);
                    // Empty header slots still get a styled blank cell, so the header row spans
                    // every column.
                    if (!string.IsNullOrEmpty(properties[j]))
                    {
                        _cell.SetCellValue(properties[j]);
                    }
                    _row.GetCell(idx).CellStyle = GetHeaderStyle();
                    idx++;
                }

                for (int j = 0; j < _datalist.Count; j++)
                {
                    // Data rows start below the header at row 1. Every slot of sortInfo must be
                    // filled, because an empty slot throws when GetValue is called on it.
                    _row = _sheet.CreateRow(j + 1);
                    for (int k = 0; k < sortInfo.Length; k++)
                    {
                        _row.CreateCell(k).SetCellValue(DataFormart(sortInfo[k].GetValue(_datalist[j], null)));
                    }
                }
                // Sizes columns 0 to property count minus one, which matches the number of slots
                // created.
                AutoSizeColumn_CN(headerInfo.Length - 1);
                FileStream stream = File.Create(_savepath);
                _workbook.Write(stream);
                stream.Close();

                flag = true; 
            },
            () =>
            {
                // flag is set only after the workbook has been written in the work callback.
                if (flag)
                    MessageBox.Show("导出完成！");
            });
        }

        /// <summary>
        /// Returns one 1-based page of rows and reports the overall row count through totalcount.
        /// </summary>
        public delegate List<T> GetListPage(int pageindex, int pagesize, out int totalcount);
        public void ExportPage(string filename, GetListPage CreateExportDataSoure)
        {
            // Page 1 is fetched on the calling thread before the dialog, both to detect empty data
            // and to learn totalcount.
            int pageindex = 1;
            int totalcount = 0;
            _datalist = CreateExportDataSoure(pageindex, this.pagesize, out totalcount);

            if (_datalist.Count == 0)
            {
                MessageBox.Show("导出数据为空！");
                //list为空不需要导出excel了
                return;
            }

            string[] properties;
            PropertyInfo[] headerInfo = typeof(T).GetProperties();
            PropertyInfo[] sortInfo = new PropertyInfo[headerInfo.Length];
            properties = new string[headerInfo.Length];
            //给sortInfo,properties 赋值对表格进行排序
            for (int i = 0; i < headerInfo.Length; i++)
            {
                string[] des = ((DescriptionAttribute)Attribute.GetCustomAttribute(headerInfo[i], typeof(DescriptionAttribute))).Description.Split(',');
                if (des.Length == 2)
                {
                    int index = Convert.ToInt32(des[1]);
                    if (index <= headerInfo.Length)
                    {
                        sortInfo[index - 1] = headerInfo[i];
                        properties[index - 1] = des[0];
                    }
                }
            }

            if (SelectExcelPath(filename))
            {
                AsyncLoadData async = new AsyncLoadData();
                async.LoadData(() =>
                {
                    try
                    {
                        //创建工作表
                        _workbook = new XSSFWorkbook();

                        //创建表
                        int totalpage = totalcount % pagesize == 0 ? totalcount / pagesize : totalcount / pagesize + 1;
                        // Loops until pageindex passes the page count computed just above from the
                        // first totalcount; for example 25,000 rows at 10,000 per page give 3
                        // pages and 3 sheets. The count is not recomputed when later calls update
                        // totalcount.
                        while (true)
                        {
                            if (pageindex > totalpage)
                                break;
                            else
                            {
                                // Each sheet name joins the file name and page number, for example
                                // "Guests_2".
                                _sheet = _workbook.CreateSheet(filename + "_" + pageindex);

                                //创建表头
                                _row = _sheet.CreateRow(0);
                                int idx = 0;
                                for (int j = 0; j < properties.Length; j++)
                                {
                                    _cell = _row.CreateCell(idx);
                                    if (!string.IsNullOrEmpty(properties[j]))
                                    {
                                        _cell.SetCellValue(properties[j]);
                                    }
                                    _row.GetCell(idx).CellStyle = GetHeaderStyle();
                                    idx++;
                                }

                                for (int j = 0; j < _datalist.Count; j++)
                                {
                                    _row = _sheet.CreateRow(j + 1);
                                    for (int k = 0; k < sortInfo.Length; k++)
                                    {
                                        _row.CreateCell(k).SetCellValue(DataFormart(sortInfo[k].GetValue(_datalist[j], null)));
                                    }
                                }
                                AutoSizeColumn_CN(headerInfo.Length - 1);

                                // Loads the next page for the next sheet; after the last page, one
                                // more call past the end is still made before the loop exits.
                                _datalist = CreateExportDataSoure(++pageindex, this.pagesize, out totalcount);
                            }
                        }

                        FileStream stream = File.Create(_savepath);
                        _workbook.Write(stream);
                        stream.Close();

                        flag = true;
                    }
                    catch( Exception ex )
                    {
                        // The file-in-use case is found by matching the exception text in either a
                        // Chinese or an English runtime; any other failure gets a generic message
                        // and is not rethrown.
                        if (ex.Message.Contains("正由另一进程使用") || ex.Message.Contains("because it is being used"))
                        {
                            MessageBox.Show("文件被占用,请关闭文件后再试");
                        }
                        else
                        {
                            MessageBox.Show("导出excel时出错！");
                        }
                    }
                },
                () =>
                {
                    if (flag)
                        MessageBox.Show("导出完成！");
                });

            }
        }

        /// <summary>
        /// Turns a property value into cell text: null becomes empty, DateTime becomes yyyy-MM-dd
        /// HH:mm:ss, and double and decimal are rounded to two places with halves away from zero
        /// (2.345m gives "2.35"). Anything else uses ToString, so every cell is written as a
        /// string. Boxed nullable values arrive as their underlying type and are formatted the same
        /// way.
        /// </summary>
        private string DataFormart(Object obj)
        {
            string result = null;
            if (obj == null)
            {
                result = "";
                return result;
            }
            switch (obj.GetType().FullName)
            {
                case "System.DateTime":
                    result = ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case "System.Double":
                    result = Math.Round((double)obj, 2, MidpointRounding.AwayFromZero).ToString();
                    break;
                case "System.Decimal":
                    result = Math.Round((decimal)obj, 2, MidpointRounding.AwayFromZero).ToString();
                    break;
                default:
                    result = obj.ToString();
                    break;
            }
            return result;
        }

        private ICellStyle GetHeaderStyle()
        {
            // Each call adds a new style and a new font to the workbook, one per header cell.
            ICellStyle style = _workbook.CreateCellStyle();
            style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
            //设置表头字体
            IFont font = _workbook.CreateFont();
            font.FontHeightInPoints = 12;
            font.Boldweight = 50;
            font.IsBold = true;

            style.FillBackgroundColor = 12;

            style.SetFont(font);
            return style;
        }

        /// <summary>
        /// Widens each column from 0 to maxColumn to at least the byte length of its longest data
        /// cell in the system default encoding, so multibyte characters count for more than one.
        /// For example, a 10-byte cell gives 10*256+256 units, which is 11 characters.
        /// </summary>
        private void AutoSizeColumn_CN(int maxColumn)
        {
            //获取当前列宽度,然后对比本列长度,取大值
            for (int columnNum = 0; columnNum <= maxColumn; columnNum++)
            {
                _sheet.AutoSizeColumn(columnNum);//调整列宽

                // GetColumnWidth is measured in 1/256ths of a character, so dividing by 256 gives
                // characters.
                int columnWidth = _sheet.GetColumnWidth(columnNum) / 256;

                // Starting at row 1 leaves the header out of the byte measure, though
                // AutoSizeColumn above did include it.
                for (int rowNum = 1; rowNum <= _sheet.LastRowNum; rowNum++)
                {
                    IRow currentRow;
                    //确定当前行是否存在,不存在创建新行
                    if (_sheet.GetRow(rowNum) == null)
                    {
                        // Missing rows are created so their cells can be read, which adds empty
                        // rows to the sheet.
                        currentRow = _sheet.CreateRow(rowNum);
                    }
                    else
                    {
                        currentRow = _sheet.GetRow(rowNum);
                    }

                    //确定当前单元格是否存在
                    if (currentRow.GetCell(columnNum) != null)
                    {
                        ICell currentCell = currentRow.GetCell(columnNum);
                        int length = Encoding.Default.GetBytes(currentCell.ToString()).Length;
                        if (columnWidth < length)
                        {
                            columnWidth = length;
                        }
                    }
                }
                // With the extra 256 added below, 254 gives 255*256 units, the largest width
                // SetColumnWidth accepts; a 300-byte cell is therefore capped there.
                if (columnWidth > 254) //解决太长的时候出现异常，最大值为254字符    
                    columnWidth = 254;
                _sheet.SetColumnWidth(columnNum, columnWidth * 256 + 256);//设置列宽    
            }
        }
    }
}
