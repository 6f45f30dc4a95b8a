// Stand-in for GrapeCity ActiveReports' PageDocument, written from this project's report views:
// new PageDocument(pageReport), the LocateDataSource event that fetches each data set's rows, and
// Render(extension, streamProvider, settings) for the Excel export; the WPF viewer shows it with
// LoadDocument. Running the document asks for every data set once and lays the report out plainly:
// text boxes as lines, tables as rows of cells (header, groups, details, footer), no pagination.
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
        internal int ColSpan = 1;
        internal bool IsHeader;
    }

    internal sealed class ReportRunner
    {
        private readonly PageReport report;
        private readonly Func<string, string, object> locate;
        private readonly Dictionary<string, DataScope> dataSets = new Dictionary<string, DataScope>(StringComparer.OrdinalIgnoreCase);
        private DataScope firstScope;
        private EvalContext root;

        internal ReportRunner(PageReport report, Func<string, string, object> locate)
        {
            this.report = report;
            this.locate = locate;
        }

        internal RenderedReport Run()
        {
            var rdl = report.Report.Element;
            root = new EvalContext
            {
                Parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase),
                ExecutionTime = DateTime.Now,
                ReportName = report.Name
            };
            foreach (var p in report.Report.ReportParameters)
            {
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
                var scope = new DataScope(name, DataScope.ToRows(locate(source, name)), map);
                dataSets[name] = scope;
                if (firstScope == null)
                {
                    firstScope = scope;
                }
            }
            root.Scope = firstScope;
            root.Rows = firstScope == null ? new List<object>() : firstScope.Rows;

            var result = new RenderedReport { Name = report.Name };
            var page = Rdl.Child(rdl, "Page");
            AddItems(result, Rdl.Child(Rdl.Child(rdl, "PageHeader") ?? Rdl.Child(page, "PageHeader"), "ReportItems"), root);
            AddItems(result, Rdl.Child(Rdl.Child(rdl, "Body"), "ReportItems"), root);
            AddItems(result, Rdl.Child(Rdl.Child(rdl, "PageFooter") ?? Rdl.Child(page, "PageFooter"), "ReportItems"), root);
            return result;
        }

        private EvalContext ScopeFor(XElement item, EvalContext outer)
        {
            DataScope scope;
            string name = Rdl.Text(item, "DataSetName");
            if (name != null && dataSets.TryGetValue(name, out scope))
            {
                var ctx = outer.With(scope.Rows, null);
                ctx.Scope = scope;
                return ctx;
            }
            return outer;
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

        private bool Hidden(XElement item, EvalContext ctx)
        {
            var hidden = Rdl.Text(Rdl.Child(item, "Visibility"), "Hidden");
            return hidden != null && ExpressionEvaluator.IsTrue(ExpressionEvaluator.Evaluate(hidden, ctx));
        }

        private void AddItems(RenderedReport result, XElement reportItems, EvalContext ctx)
        {
            if (reportItems == null)
            {
                return;
            }
            var items = reportItems.Elements()
                .OrderBy(x => Position(x, "Top"))
                .ThenBy(x => Position(x, "Left"))
                .ToList();
            foreach (var item in items)
            {
                if (Hidden(item, ctx))
                {
                    continue;
                }
                switch (item.Name.LocalName)
                {
                    case "Textbox":
                        {
                            var cell = TextboxCell(item, ctx);
                            if (!string.IsNullOrEmpty(cell.Text))
                            {
                                var block = new RenderedBlock();
                                block.Rows.Add(new List<RenderedCell> { cell });
                                result.Blocks.Add(block);
                            }
                            break;
                        }
                    case "Table":
                        result.Blocks.Add(TableBlock(item, ScopeFor(item, ctx)));
                        break;
                    case "Rectangle":
                        AddItems(result, Rdl.Child(item, "ReportItems"), ctx);
                        break;
                    case "List":
                        {
                            var listCtx = ScopeFor(item, ctx);
                            foreach (var row in listCtx.Rows ?? new List<object>())
                            {
                                AddItems(result, Rdl.Child(item, "ReportItems"), listCtx.With(listCtx.Rows, row));
                            }
                            break;
                        }
                }
            }
        }

        private RenderedCell TextboxCell(XElement textbox, EvalContext ctx)
        {
            string format = Rdl.Text(Rdl.Child(textbox, "Style"), "Format");
            if (format != null && format.TrimStart().StartsWith("="))
            {
                format = ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(format, ctx), null);
            }
            string text;
            var value = Rdl.Child(textbox, "Value");
            if (value != null)
            {
                text = ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(value.Value, ctx), format);
            }
            else
            {
                // RDL 2008 and later: Paragraphs/Paragraph/TextRuns/TextRun/Value
                text = string.Concat(textbox.Descendants(textbox.Name.Namespace + "TextRun")
                    .Select(r => ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(Rdl.Text(r, "Value"), ctx), format)));
            }
            var link = textbox.Descendants(textbox.Name.Namespace + "Hyperlink").FirstOrDefault();
            return new RenderedCell
            {
                Text = text,
                HyperLink = link == null ? null : ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(link.Value, ctx), null)
            };
        }

        private RenderedBlock TableBlock(XElement table, EvalContext ctx)
        {
            var block = new RenderedBlock { IsTable = true };
            var hiddenColumns = Rdl.Children(Rdl.Child(table, "TableColumns"), "TableColumn")
                .Select(c => Hidden(c, ctx)).ToList();
            var rows = ctx.Rows ?? new List<object>();

            AddRows(block, Rdl.Child(table, "Header"), ctx.With(rows, null), hiddenColumns, true);
            var groups = Rdl.Children(Rdl.Child(table, "TableGroups"), "TableGroup").ToList();
            AddGroup(block, table, groups, 0, rows, ctx, hiddenColumns);
            AddRows(block, Rdl.Child(table, "Footer"), ctx.With(rows, null), hiddenColumns, true);
            return block;
        }

        private void AddGroup(RenderedBlock block, XElement table, List<XElement> groups, int level,
            IList<object> rows, EvalContext ctx, List<bool> hiddenColumns)
        {
            if (level == groups.Count)
            {
                var details = Rdl.Child(table, "Details");
                foreach (var row in rows)
                {
                    AddRows(block, details, ctx.With(rows, row), hiddenColumns, false);
                }
                return;
            }
            var group = groups[level];
            var keys = Rdl.Children(Rdl.Child(Rdl.Child(group, "Grouping"), "GroupExpressions"), "GroupExpression")
                .Select(x => x.Value).ToList();
            var parts = new List<KeyValuePair<string, List<object>>>();
            foreach (var row in rows)
            {
                var rowCtx = ctx.With(rows, row);
                string key = string.Join("\u0001", keys.Select(k => ExpressionEvaluator.ToText(ExpressionEvaluator.Evaluate(k, rowCtx), null)));
                var part = parts.FirstOrDefault(p => p.Key == key);
                if (part.Value == null)
                {
                    part = new KeyValuePair<string, List<object>>(key, new List<object>());
                    parts.Add(part);
                }
                part.Value.Add(row);
            }
            foreach (var part in parts)
            {
                var groupCtx = ctx.With(part.Value, null);
                AddRows(block, Rdl.Child(group, "Header"), groupCtx, hiddenColumns, false);
                AddGroup(block, table, groups, level + 1, part.Value, ctx, hiddenColumns);
                AddRows(block, Rdl.Child(group, "Footer"), groupCtx, hiddenColumns, false);
            }
        }

        private void AddRows(RenderedBlock block, XElement section, EvalContext ctx, List<bool> hiddenColumns, bool isHeader)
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
                    int span;
                    if (!int.TryParse(Rdl.Text(tableCell, "ColSpan"), out span) || span < 1)
                    {
                        span = 1;
                    }
                    int visible = Enumerable.Range(column, span).Count(i => i >= hiddenColumns.Count || !hiddenColumns[i]);
                    column += span;
                    if (visible == 0)
                    {
                        continue;
                    }
                    var item = Rdl.Child(tableCell, "ReportItems");
                    var textbox = item == null ? null : item.Elements().FirstOrDefault(x => x.Name.LocalName == "Textbox");
                    var cell = textbox == null ? new RenderedCell { Text = string.Empty } : TextboxCell(textbox, ctx);
                    cell.ColSpan = visible;
                    cell.IsHeader = isHeader;
                    cells.Add(cell);
                }
                block.Rows.Add(cells);
            }
        }
    }
}
