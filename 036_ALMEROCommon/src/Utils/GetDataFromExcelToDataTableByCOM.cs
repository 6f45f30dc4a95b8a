/*
 * Reads the first sheet of an Excel workbook into a DataTable, choosing the binary or the
 * XML-based reader by file extension. The first existing row gives the column names, and each
 * later row becomes a data row. A data row is kept only when at least one of its cells reads as
 * non-empty text. Both readers follow the same rules, and each cell becomes a plain value through
 * the matching GetValueType method. Cells to the right of the header row's last cell are not read.
 */
using System;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using System.Data;
using NPOI.SS.UserModel;
using System.IO;
using NPOI.XSSF.UserModel;
using NPOI.POIFS.FileSystem;

namespace ALMERO.Common.Utils
{
    /// <summary>
    /// 从Excel电子表格读取数据到DataTable
    /// </summary>
    public class GetDataFromExcelToDataTableByCOM
    {


        /// <summary>
        /// 将Excel格式的文件读取为DataTable
        /// </summary>
        /// <param name="file">需要读取的文件路径</param>
        /// <returns></returns>
        public static DataTable ExcelToDateTable(string file)
        {

            // The extension is taken from the last dot and compared ignoring case, so ".XLS" reads
            // as ".xls"; a path with no dot in the file name falls through to an empty table, and a
            // path with no dot at all makes Substring throw.
            string fileType = file.Substring(file.LastIndexOf("."));

            // Any other extension, for example ".csv", gives a table with no columns and no rows
            // rather than an error.
            if (".xls".Equals(fileType, StringComparison.OrdinalIgnoreCase))
            {
                return ExcelToDateTableForXls(file);
            }
            else if (".xlsx".Equals(fileType, StringComparison.OrdinalIgnoreCase))
            {
                return ExcelToDateTableForXlsx(file);
            }
            return new DataTable();

        }
            /// <summary>
            /// 将Excel格式文件转为DataTable
            /// </summary>
            /// <param name="file"></param>
            /// <returns></returns>
            public static DataTable ExcelToDateTableForXls(string file)
            {
                DataTable dt = new DataTable();

                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    // HSSFWorkbook reads only the binary .xls format; the using block closes the
                    // stream once the workbook is built.
                    HSSFWorkbook wk = new HSSFWorkbook(fs);
                    ISheet sheet = wk.GetSheetAt(0);
                    // FirstRowNum is the first row that exists in the sheet, so leading missing
                    // rows are skipped and the header need not be in row 0.
                    IRow headerRow = sheet.GetRow(sheet.FirstRowNum);

                    //设置dataTable 的标题
                    List<int> columns = new List<int>();
                    // LastCellNum is one past the last header cell index, so gaps count: header
                    // cells only in A and C with texts Name and Price give three columns, "Name",
                    // "Columns1" and "Price".
                    for (int i = 0; i < headerRow.LastCellNum; i++)
                    {

                        object obj = GetValueTypeForXLS(headerRow.GetCell(i) as HSSFCell);

                        // Blank or missing header cells are named by position so every index still
                        // maps to a column. Two header cells with the same text make Columns.Add
                        // throw a DuplicateNameException.
                        if (obj == null || obj.ToString() == string.Empty)
                        {
                            dt.Columns.Add(new DataColumn("Columns" + i.ToString()));
                        }
                        else
                            dt.Columns.Add(new DataColumn(obj.ToString()));
                        // Table column j matches sheet cell index j, which lets the row loop write
                        // dr[j] directly.
                        columns.Add(i);
                    }


                    // Starts after the header and includes LastRowNum, which is the index of the
                    // last row, not a count.
                    for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                    {


                        DataRow dr = dt.NewRow();
                        bool hasValue = false;

                        foreach (int j in columns)
                        {

                            // A missing row or cell leaves that field unset, so a missing row
                            // never gets hasValue and is never added.
                            IRow rowtemp = sheet.GetRow(i);

                            if (rowtemp != null && rowtemp.GetCell(j) != null)
                            {
                                dr[j] = GetValueTypeForXLS(sheet.GetRow(i).GetCell(j) as HSSFCell);

                                // hasValue is what drops rows whose read cells are all blank, such
                                // as formatted but empty rows.
                                if (dr[j] != null && dr[j].ToString() != string.Empty)
                                {
                                    hasValue = true;
                                }
                            }



                        }
                        if (hasValue)
                        {
                            dt.Rows.Add(dr);
                        }

                    }
                }


                return dt;


            }

            /// <summary>
            /// 将Excel格式文件转为DataTable
            /// </summary>
            /// <param name="file"></param>
            /// <returns></returns>
            public static DataTable ExcelToDateTableForXlsx(string file)
            {
                DataTable dt = new DataTable();
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    // XSSFWorkbook reads the .xlsx format; the rest mirrors the .xls reader.
                    XSSFWorkbook wk = new XSSFWorkbook(fs);
                    ISheet sheet = wk.GetSheetAt(0);
                    IRow headerRow = sheet.GetRow(sheet.FirstRowNum);

                    //设置dataTable 的标题
                    List<int> columns = new List<int>();
                    for (int i = 0; i < headerRow.LastCellNum; i++)
                    {

                        object obj = GetValueTypeForXLSX(headerRow.GetCell(i) as XSSFCell);

                        if (obj == null || obj.ToString() == string.Empty)
                        {
                            dt.Columns.Add(new DataColumn("Columns" + i.ToString()));
                        }
                        else
                            dt.Columns.Add(new DataColumn(obj.ToString()));
                        columns.Add(i);
                    }

                    for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                    {
                        IRow rowtemp = sheet.GetRow(i);
                        // Missing rows are skipped before a DataRow is created, where the .xls
                        // reader checks them per cell.
                        if (rowtemp == null)
                        {
                            continue;
                        }

                        DataRow dr = dt.NewRow();
                        bool hasValue = false;

                        foreach (int j in columns)
                        {

                            // A missing cell reaches GetValueTypeForXLSX as null, which returns
                            // null.
                            dr[j] = GetValueTypeForXLSX(sheet.GetRow(i).GetCell(j) as XSSFCell);

                            if (dr[j] != null && dr[j].ToString() != string.Empty)
                            {
                                hasValue = true;
                            }


                        }
                        if (hasValue)
                        {
                            dt.Rows.Add(dr);
                        }

                    }
                }
                return dt;
            }


            /// <summary>
            /// 获取Excel格式文件中单元格的类型
            /// </summary>
            /// <param name="cell"></param>
            /// <returns></returns>
            private static object GetValueTypeForXLS(HSSFCell cell)
            {
                if (cell == null)
                    return null;
                // A formula cell is read by the type of its cached result, so it gives the value
                // that the sheet shows.
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {

                    case CellType.Blank: //BLANK:
                        return null;
                    case CellType.Boolean: //BOOLEAN:
                        return cell.BooleanCellValue;
                    case CellType.Numeric: //NUMERIC:
                        // Numeric cells in a date format come back as DateTime and others as
                        // double, so a date reads as a date rather than as its serial day number.
                        if (DateUtil.IsCellDateFormatted(cell))
                        {
                            return cell.DateCellValue;
                        }
                        else
                        {
                            return cell.NumericCellValue;
                        }
                    case CellType.String: //STRING:
                        return cell.StringCellValue;
                    case CellType.Error: //ERROR:
                        // Error cells give the raw error code, not its display text.
                        return cell.ErrorCellValue;
                    // Any other type is returned as formula text with a leading "=".
                    case CellType.Formula:
                    default:
                        return "=" + cell.CellFormula;
                }
            }

            /// <summary>
            /// 获取Excel格式文件中单元格的类型
            /// </summary>
            /// <param name="cell"></param>
            /// <returns></returns>
            private static object GetValueTypeForXLSX(XSSFCell cell)
            {
                // Same mapping as GetValueTypeForXLS, for cells of the newer format.
                if (cell == null)
                    return null;
                // A formula cell is read by the type of its cached result, so it gives the value
                // that the sheet shows.
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {


                    case CellType.Blank: //BLANK:
                        return null;
                    case CellType.Boolean: //BOOLEAN:
                        return cell.BooleanCellValue;
                    case CellType.Numeric: //NUMERIC:
                        // Dates are detected from the cell's number format, not from its value.
                        if (DateUtil.IsCellDateFormatted(cell))
                        {
                            return cell.DateCellValue;
                        }
                        else
                        {
                            return cell.NumericCellValue;
                        }
                    case CellType.String: //STRING:
                        return cell.StringCellValue;
                    case CellType.Error: //ERROR:
                        return cell.ErrorCellValue;
                    case CellType.Formula:
                    default:
                        return "=" + cell.CellFormula;
                }
            }


    }
}
