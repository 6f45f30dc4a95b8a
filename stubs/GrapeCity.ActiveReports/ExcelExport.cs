// Stand-in for GrapeCity ActiveReports' Excel export of page reports, written from this project's
// export code: settings.FileFormat = FileFormat.Xls, MultiSheet, Pagination, settings.GetSettings(),
// document.Render(new ExcelRenderingExtension(), provider, settings). It writes a real .xls workbook
// (NPOI) holding the run report plainly: one row per text box, table rows cell by cell, header rows bold,
// and a cell's hyperlink (the drill-down link the report gives it) kept on the cell, as the real export does.
using System.Collections.Specialized;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Rendering.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace GrapeCity.ActiveReports.Export.Excel.Page
{
    public enum FileFormat
    {
        Xls
    }

    public class ExcelRenderingExtensionSettings
    {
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
            var rendered = document.Run();

            var book = new HSSFWorkbook();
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
                    var row = sheet.CreateRow(rowIndex++);
                    for (int column = 0; column < cells.Count; column++)
                    {
                        var c = row.CreateCell(column);
                        c.SetCellValue(cells[column].Text ?? string.Empty);
                        if (cells[column].IsHeader)
                        {
                            c.CellStyle = bold;
                        }
                        if (!string.IsNullOrEmpty(cells[column].HyperLink))
                        {
                            c.Hyperlink = new HSSFHyperlink(HyperlinkType.Url) { Address = cells[column].HyperLink };
                        }
                    }
                }
                if (block.IsTable)
                {
                    rowIndex++;
                }
            }

            using (var stream = streams.CreatePrimaryStream(".xls"))
            {
                book.Write(stream);
            }
        }
    }
}
