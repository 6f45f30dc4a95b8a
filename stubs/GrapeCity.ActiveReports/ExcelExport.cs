// Stand-in for GrapeCity ActiveReports' Excel export of page reports, written from this project's
// export code: settings.FileFormat = FileFormat.Xls, MultiSheet, Pagination, settings.GetSettings(),
// document.Render(new ExcelRenderingExtension(), provider, settings). It writes a real workbook (NPOI)
// holding the run report plainly: one row per text box, table rows cell by cell, header rows bold.
using System;
using System.Collections.Specialized;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Rendering.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace GrapeCity.ActiveReports.Export.Excel.Page
{
    public enum FileFormat
    {
        Xls,
        Xlsx
    }

    public class ExcelRenderingExtensionSettings
    {
        public ExcelRenderingExtensionSettings()
        {
            FileFormat = FileFormat.Xls;
        }

        public FileFormat FileFormat { get; set; }

        /// <summary>One sheet per page when true. The plain layout has a single page, so one sheet.</summary>
        public bool MultiSheet { get; set; }

        public bool Pagination { get; set; }

        public NameValueCollection GetSettings()
        {
            return new NameValueCollection
            {
                { "FileFormat", FileFormat.ToString() },
                { "MultiSheet", MultiSheet.ToString() },
                { "Pagination", Pagination.ToString() }
            };
        }
    }

    public class ExcelRenderingExtension : IRenderingExtension
    {
        public void Render(PageDocument document, StreamProvider streams, NameValueCollection settings)
        {
            FileFormat format;
            if (settings == null || !Enum.TryParse(settings["FileFormat"], true, out format))
            {
                format = FileFormat.Xls;
            }
            var rendered = document.Run();

            IWorkbook book = format == FileFormat.Xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var sheet = book.CreateSheet(string.IsNullOrEmpty(rendered.Name) ? "Sheet1" : WorkbookUtil.CreateSafeSheetName(rendered.Name));
            var bold = book.CreateCellStyle();
            var font = book.CreateFont();
            font.Boldweight = (short)FontBoldWeight.Bold;
            bold.SetFont(font);

            int rowIndex = 0;
            foreach (var block in rendered.Blocks)
            {
                foreach (var cells in block.Rows)
                {
                    var row = sheet.CreateRow(rowIndex);
                    int column = 0;
                    foreach (var cell in cells)
                    {
                        var c = row.CreateCell(column);
                        c.SetCellValue(cell.Text ?? string.Empty);
                        if (cell.IsHeader)
                        {
                            c.CellStyle = bold;
                        }
                        if (cell.ColSpan > 1)
                        {
                            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, column, column + cell.ColSpan - 1));
                        }
                        column += cell.ColSpan;
                    }
                    rowIndex++;
                }
                if (block.IsTable)
                {
                    rowIndex++;
                }
            }

            using (var stream = streams.CreatePrimaryStream(format == FileFormat.Xlsx ? ".xlsx" : ".xls"))
            {
                book.Write(stream);
            }
        }
    }
}
