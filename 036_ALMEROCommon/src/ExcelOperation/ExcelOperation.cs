/*
 * Fills a copy of an .xls template with drop-down lists. The constructor loads File\<name>.xls
 * from the application directory. Each AddExcelCommoBox call writes one list into a hidden
 * dictionary sheet and attaches a list validation to a column of the first sheet. Save writes the
 * workbook to a new time-stamped file, and the template itself is never written back. Calls must
 * come in that order, and all of them share the single in-memory workbook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace ALMERO.Common.ExcelOperation
{
    /// <summary>
    /// 处理Excell数据导入，带数据的模板
    /// </summary>
    public class ExcelOperation
    {
        string _savePath = AppDomain.CurrentDomain.BaseDirectory + "\\File\\";
        private HSSFWorkbook _book;
        private ISheet _sheet;
        private string _fileDictionary;
        private List<string> _headerList;

        /// <summary>
        /// 打开模板文件
        /// </summary>
        /// <param name="fileName">模板文件名，不含扩展名</param>
        public ExcelOperation(string fileName)
        {
            var openFileName = _savePath + fileName + ".xls";
            // The stream is needed only while HSSFWorkbook reads the file, so it is closed right
            // away; a missing template throws here.
            FileStream file = new FileStream(openFileName, FileMode.Open, FileAccess.Read);
            //实际目录
            _fileDictionary = Path.GetDirectoryName(openFileName);
            _book = new HSSFWorkbook(file);
            // Only this first sheet receives the validations.
            _sheet = _book.GetSheetAt(0);
            file.Close();
            file.Dispose();
        }

        private void InitHeader()
        {
            var row = _sheet.CreateRow(0);
            for (int i = 0; i < _headerList.Count; i++)
            {
                row.CreateCell(i).SetCellValue(_headerList[i].ToString());
                row.GetCell(i).CellStyle = GetHeaderStyle();
            }
        }

        /// <summary>
        /// 导入Excel表头样式
        /// </summary>
        /// <returns>表头样式</returns>
        private ICellStyle GetHeaderStyle()
        {
            // Each call adds a new style and font to the workbook instead of reusing an existing
            // one.
            ICellStyle headerStyle = _book.CreateCellStyle();
            headerStyle.Alignment = HorizontalAlignment.Center;
            IFont headerFont = _book.CreateFont();
            headerFont.FontHeightInPoints = 12;
            headerFont.Boldweight = 50;
            headerFont.IsBold = true;
            headerStyle.FillBackgroundColor = 12;
            headerStyle.SetFont(headerFont);
            return headerStyle;
        }


        /// <summary>
        /// 添加选项
        /// </summary>
        /// <param name="columnIndex">列号，从0开始</param>
        /// <param name="list">数据</param>
        /// <param name="rangeName">区域名称</param>
        /// <param name="showErrorBox">是否弹框错误提示</param>
        /// <param name="customPromptMSG">附加提示信息</param>
        public void AddExcelCommoBox(int columnIndex, string rangeName, List<string> list, bool showErrorBox = true, string customPromptMSG = "")
        {
            // An empty list or a negative column leaves the workbook unchanged.
            if (list.Count == 0 || columnIndex < 0)
            {
                return;
            }
            // All lists share the ShtDictionary sheet, each stored in the same column index as its
            // target column, so two calls for the same column overwrite each other's cells.
            ISheet sheetDicitonary = _book.GetSheet("ShtDictionary");

            if (sheetDicitonary == null)
            {
                sheetDicitonary = _book.CreateSheet("ShtDictionary");
            }
            //添加数据
            for (int i = 0; i < list.Count; i++)
            {
                var rowDictionary = sheetDicitonary.GetRow(i);
                if (rowDictionary != null)
                {
                    var cell = rowDictionary.GetCell(columnIndex);
                    if (cell != null)
                    {
                        cell.SetCellValue(list[i]);
                    }
                    else
                    {
                        rowDictionary.CreateCell(columnIndex).SetCellValue(list[i]);
                    }
                }
                else
                {
                    sheetDicitonary.CreateRow(i).CreateCell(columnIndex).SetCellValue(list[i]);
                }
            }

            #region 添加数据验证

            // E.g. column 2 gives C.
            var sCol = CellReference.ConvertNumToColString(columnIndex);
            //添加区域名称
            var name = _book.CreateName();
            // For columnIndex 2 and three items this gives "ShtDictionary!$C$1:$C$3", covering
            // exactly the rows just written.
            name.RefersToFormula = "ShtDictionary!$" + sCol + "$1:$" + sCol + "$" + list.Count;
            name.NameName = rangeName;

            // 指定当下拉列表框显示时所占用的单元格区域。
            CellRangeAddressList addressList = new CellRangeAddressList(1, 65535, columnIndex, columnIndex);
            // The list refers to the named range, and that is how the drop-down takes its items
            // from the hidden sheet.
            DVConstraint constraint = DVConstraint.CreateFormulaListConstraint(rangeName);

            _book.SetSheetHidden(_book.GetSheetIndex("ShtDictionary"), true);
            //添加数据验证区域
            HSSFDataValidation hssfDataValidation = new HSSFDataValidation(addressList, constraint);
            hssfDataValidation.CreatePromptBox("提示", "请按右侧下拉箭头选择!" + customPromptMSG);

            //是否弹框错误提示
            if (showErrorBox)
            {
                // With the error box on, Excel rejects typed values that are not in the list; with
                // it off, such values are accepted without a warning.
                hssfDataValidation.CreateErrorBox("错误", "请按右侧下拉箭头选择!");
                hssfDataValidation.ShowErrorBox = true;
            }
            else
            {
                hssfDataValidation.ShowErrorBox = false;
            }
            _sheet.AddValidationData(hssfDataValidation);
            #endregion
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <returns>保存的文件路径</returns>
        public string Save()
        {
            // The file name is the current time in yyyyMMddHHmmss form, placed beside the template
            // in the File folder.
            var path = _savePath + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            using (FileStream file = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {

                _book.Write(file);
                file.Close();
                return path;
            }
        }
    }
}
