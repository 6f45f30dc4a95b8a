// Stand-in for GrapeCity ActiveReports' PageDocument, written from this project's report views:
// new PageDocument(pageReport), the LocateDataSource event that fetches each data set's rows, and
// Render(extension, streamProvider, settings) for the Excel export; the WPF viewer shows it with
// LoadDocument. Running the document asks for every data set once and lays the report body out plainly,
// as this project's definitions hold it: text boxes as lines, tables as a header row and one row a data
// row, with the hidden tables, rows and columns left out and each cell's hyperlink evaluated.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Extensibility.Definition.Components;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports.Rendering.IO;

namespace GrapeCity.ActiveReports.Document
{
    /// <summary>
    /// A runnable document made from a page report.
    /// </summary>
    public class PageDocument
    {
        private readonly PageReport report;

        public PageDocument(PageReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }
            this.report = report;
        }

        /// <summary>
        /// Raised once for each data set of the report whenever the document runs.
        /// </summary>
        public event LocateDataSourceEventHandler LocateDataSource;

        /// <summary>
        /// Runs the report and writes it through the given extension.
        /// </summary>
        public void Render(IRenderingExtension renderingExtension, StreamProvider streams, NameValueCollection settings)
        {
            if (renderingExtension == null)
            {
                throw new ArgumentNullException("renderingExtension");
            }
            if (streams == null)
            {
                throw new ArgumentNullException("streams");
            }
            renderingExtension.Render(this, streams, settings ?? new NameValueCollection());
        }

        /// <summary>Runs the report: fetches the data and lays it out.</summary>
        internal RenderedReport Run()
        {
            return new ReportRunner(report, (source, set) =>
            {
                var args = new LocateDataSourceEventArgs(source, set);
                var handler = LocateDataSource;
                if (handler != null)
                {
                    handler(this, args);
                }
                return args.Data;
            }).Run();
        }
    }

    /// <summary>The laid-out report.</summary>
    internal sealed class RenderedReport
    {
        internal readonly List<RenderedBlock> Blocks = new List<RenderedBlock>();
        internal string Name;
    }

    /// <summary>A text box (one cell) or a table.</summary>
    internal sealed class RenderedBlock
    {
        internal readonly List<List<RenderedCell>> Rows = new List<List<RenderedCell>>();
        internal bool IsTable;
    }

    internal sealed class RenderedCell
    {
        internal string Text;
        internal string HyperLink;
        internal bool IsHeader;
    }

    internal sealed class ReportRunner
    {
        private readonly PageReport report;
        private readonly Func<string, string, object> locate;

        internal ReportRunner(PageReport report, Func<string, string, object> locate)
        {
            this.report = report;
            this.locate = locate;
        }

        internal RenderedReport Run()
        {
            var rdl = report.Report.Element;
            var root = new EvalContext
            {
                Parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase),
                DataSets = new Dictionary<string, DataScope>(StringComparer.OrdinalIgnoreCase)
            };
            foreach (var p in report.Report.ReportParameters)
            {
                // Only the first default value of a parameter is kept, so a multi-value parameter
                // runs with a single value. A value that is not an "=" formula stays a string
                // rather than being converted to the parameter's DataType as ActiveReports does.
                var first = p.DefaultValue.Values.FirstOrDefault();
                root.Parameters[p.Name ?? string.Empty] = first == null ? null : ExpressionEvaluator.Evaluate(first.ToString(), root);
            }

            foreach (var ds in Rdl.Children(Rdl.Child(rdl, "DataSets"), "DataSet"))
            {
                string name = Rdl.Name(ds) ?? string.Empty;
                string source = Rdl.Text(Rdl.Child(ds, "Query"), "DataSourceName");
                var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var f in Rdl.Children(Rdl.Child(ds, "Fields"), "Field"))
                {
                    map[Rdl.Name(f) ?? string.Empty] = Rdl.Text(f, "DataField");
                }
                var scope = new DataScope(DataScope.ToRows(locate(source, name)), map);
                root.DataSets[name] = scope;
                if (root.Scope == null)
                {
                    root.Scope = scope;
                }
            }

            var result = new RenderedReport { Name = report.Name };
            var items = Rdl.Child(Rdl.Child(rdl, "Body"), "ReportItems");
            if (items == null)
            {
                return result;
            }
            foreach (var item in items.Elements().OrderBy(x => Position(x, "Top")).ThenBy(x => Position(x, "Left")))
            {
                if (Hidden(item, root))
                {
                    continue;
                }
                // Only Textbox and Table items are laid out, one block per item in Top-then-Left
                // order, and a text box whose text is empty is dropped. Rectangles, lists, images,
                // charts and other items are skipped, whereas ActiveReports renders them all at
                // their positions on the page.
                if (item.Name.LocalName == "Textbox")
                {
                    var cell = TextboxCell(item, root);
                    if (!string.IsNullOrEmpty(cell.Text))
                    {
                        var block = new RenderedBlock();
                        block.Rows.Add(new List<RenderedCell> { cell });
                        result.Blocks.Add(block);
                    }
                }
                else if (item.Name.LocalName == "Table")
                {
                    DataScope scope;
                    string name = Rdl.Text(item, "DataSetName");
                    result.Blocks.Add(TableBlock(item, name != null && root.DataSets.TryGetValue(name, out scope) ? root.With(scope, null) : root));
                }
            }
            return result;
        }

        private static double Position(XElement item, string name)
        {
            var text = Rdl.Text(item, name);
            try
            {
                return string.IsNullOrWhiteSpace(text) ? 0d : new Length(text).Points;
            }
            catch (FormatException)
            {
                return 0d;
            }
        }

        private static bool Hidden(XElement item, EvalContext ctx)
        {
            var hidden = Rdl.Text(Rdl.Child(item, "Visibility"), "Hidden");
            return hidden != null && ExpressionEvaluator.IsTrue(ExpressionEvaluator.Evaluate(hidden, ctx));
        }

        private static RenderedCell TextboxCell(XElement textbox, EvalContext ctx)
        {
            var link = Rdl.Text(Rdl.Child(textbox, "Action"), "Hyperlink");
            return new RenderedCell
            {
                Text = ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(Rdl.Text(textbox, "Value"), ctx)),
                HyperLink = link == null ? null : ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(link, ctx))
            };
        }

        private static RenderedBlock TableBlock(XElement table, EvalContext ctx)
        {
            var block = new RenderedBlock { IsTable = true };
            var hiddenColumns = Rdl.Children(Rdl.Child(table, "TableColumns"), "TableColumn")
                .Select(c => Hidden(c, ctx)).ToList();
            // Only the Header and Details sections are read; table groups and the Footer are not
            // rendered here, unlike ActiveReports.
            AddRows(block, Rdl.Child(table, "Header"), ctx, hiddenColumns, true);
            foreach (var row in ctx.Scope == null ? new List<object>() : ctx.Scope.Rows)
            {
                AddRows(block, Rdl.Child(table, "Details"), ctx.With(ctx.Scope, row), hiddenColumns, false);
            }
            return block;
        }

        private static void AddRows(RenderedBlock block, XElement section, EvalContext ctx, List<bool> hiddenColumns, bool isHeader)
        {
            foreach (var tableRow in Rdl.Children(Rdl.Child(section, "TableRows"), "TableRow"))
            {
                if (Hidden(tableRow, ctx))
                {
                    continue;
                }
                var cells = new List<RenderedCell>();
                int column = 0;
                foreach (var tableCell in Rdl.Children(Rdl.Child(tableRow, "TableCells"), "TableCell"))
                {
                    if (column < hiddenColumns.Count && hiddenColumns[column++])
                    {
                        continue;
                    }
                    var textbox = Rdl.Child(Rdl.Child(tableCell, "ReportItems"), "Textbox");
                    var cell = textbox == null ? new RenderedCell { Text = string.Empty } : TextboxCell(textbox, ctx);
                    cell.IsHeader = isHeader;
                    cells.Add(cell);
                }
                block.Rows.Add(cells);
            }
        }
    }
}
