/*
 * Opens an existing .xls workbook, attaches dropdown lists to columns of its first sheet, and
 * writes the result to a new file named by the current time. Each dropdown's values go into one
 * column of a hidden sheet named ShtDictionary. A workbook name points at that column's range, and
 * a list validation on the first sheet refers to that name. The constructor loads the workbook,
 * AddExcelCommoBox may then be called any number of times, and Save writes everything added so
 * far.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;

namespace Common.ExcelOperation
{
    public class ExcelOperation
    {
        HSSFWorkbook _book = null;

        ISheet _sheet = null;

        /// <summary>
        /// Folder under the application base directory; the constructor reads its source file from
        /// here and Save writes its output here.
        /// </summary>
        private readonly string _savePath = AppDomain.CurrentDomain.BaseDirectory + @"\File\";

        private string _fileDictionary;

        private List<string> _headerList;

        /// <summary>
        /// fileName is given without extension and ".xls" is appended. The stream is closed once
        /// HSSFWorkbook has read it, so the workbook is held in memory from then on. Only sheet 0
        /// receives validations. A missing file makes the FileStream constructor throw.
        /// </summary>
        public ExcelOperation(string fileName)
        {
            var strFileName = _savePath + fileName + ".xls";
            var fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
            _fileDictionary = Path.GetDirectoryName(strFileName);
            _book = new HSSFWorkbook(fs);
            _sheet = _book.GetSheetAt(0);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Writes each entry of _headerList as text into row 0, one column per entry in list order,
        /// and gives every cell the header style.
        /// </summary>
        private void InitHeader()
        {
            IRow row = _sheet.CreateRow(0);
            for (var i = 0; i < _headerList.Count; i++)
            {
                row.CreateCell(i).SetCellValue(_headerList[i].ToString());
                row.GetCell(i).CellStyle = GetHeaderStyle();
            }
        }

        /// <summary>
        /// Builds a new centered style with a bold 12-point font on each call.
        /// </summary>
        private ICellStyle GetHeaderStyle()
        {
            ICellStyle style = _book.CreateCellStyle();
            style.Alignment = HorizontalAlignment.Center;
            IFont font = _book.CreateFont();
            font.FontHeightInPoints = 12;
            font.Boldweight = 50;
            font.IsBold = true;
            style.FillBackgroundColor = 12;
            style.SetFont(font);
            return style;
        }

        /// <summary>
        /// Does nothing for an empty list or a negative column. Otherwise it writes the values into
        /// the same column index on ShtDictionary, overwriting rows 0 to Count-1, and names that
        /// range rangeName.
        /// </summary>
        public void AddExcelCommoBox(int columnIndex, string rangeName, List<string> list, bool showErrorBox = true,
            string customPromptMSG = "")//标记命名范围的名称
        {
            if (list.Count == 0 || columnIndex < 0) return;
            //下拉菜单的显示的值数据来源的sheet
            var dictionarySheet = _book.GetSheet(@"ShtDictionary");
            if (dictionarySheet == null)
            {
                dictionarySheet = _book.CreateSheet(@"ShtDictionary");//创建新的sheet
            }
            // Existing rows and cells are reused so that another column's list on the same row is
            // kept.
            for (var i = 0; i < list.Count; i++)
            {
               var dcRow = dictionarySheet.GetRow(i);
               if (dcRow != null)
               {
                  var dcCell = dcRow.GetCell(columnIndex);
                if (dcCell != null)
                {
                   dcCell.SetCellValue(list[i]);
                }
                else
                {
                  dcRow.CreateCell(columnIndex).SetCellValue(list[i]);
                }
            }
            else
            {
                dictionarySheet.CreateRow(i).CreateCell(columnIndex).SetCellValue(list[i]);
             }
            }
            //处理下拉菜单的设置
            var columnStr = CellReference.ConvertNumToColString(columnIndex);
            IName range = _book.CreateName();
            // The values start at row index 0, which is A1 row 1. For example, columnIndex 2 with
            // three values gives ShtDictionary!$C$1:$C$3.
            range.RefersToFormula = @"ShtDictionary!$" + columnStr + @"$1:$" + columnStr + @"$" + list.Count;
            range.NameName = rangeName;

            // Covers 0-based rows 1 to 65535 of the target column. This skips row 0 and runs to
            // the last row an .xls sheet can hold.
            var constraint = new CellRangeAddressList(1, 65535, columnIndex, columnIndex);
            DVConstraint dc = DVConstraint.CreateFormulaListConstraint(rangeName);
            // The source sheet is hidden so users see only the dropdown, not the raw values.
            _book.SetSheetHidden(_book.GetSheetIndex(@"ShtDictionary"), true);//下拉菜单的显示的值数据来源的sheet进行隐藏
            var validation = new HSSFDataValidation(constraint, dc);
            validation.CreatePromptBox("提示", "请按右侧下拉箭头选择!" + customPromptMSG);
            if (showErrorBox)
            {
                validation.CreateErrorBox("错误", "请按右侧下拉箭头选择!");//设置输入错误的提示信息
                validation.ShowErrorBox = true;
            }
            else
            {
                validation.ShowErrorBox = false;//是否显示错误信息 
            }

            _sheet.AddValidationData(validation);

        }

        /// <summary>
        /// Returns the full path of the written file. The name has one-second resolution, using the
        /// yyyyMMddHHmmss timestamp.
        /// </summary>
        public string Save()
        {
            var fileName = _savePath + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            using (var fs = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                _book.Write(fs);//向打开的这个Excel文件中写入表单并保存
                fs.Close();
                return fileName;
            }
        }
    }
    public class ImportResult
    {

        public int RomNumber { get; set; }

        public string Reason { get; set; }
    }
}
