// Stand-in for GrapeCity ActiveReports' PageReportModel (the object model of an .rdlx report), written
// from this project's callers: Report.ReportParameters[i].Name / .DefaultValue.Values (Clear, Add),
// the page size and margins (Length), Body.ReportItems with a Table's TableColumns and
// Details.TableRows whose Visibility.Hidden is set, Header rows whose cells' text boxes name the columns. Every object reads and writes the report's XML
// directly, so PageReport.Save keeps the changes.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.ActiveReports.Expressions;
using GrapeCity.ActiveReports.Extensibility.Definition.Components;

namespace GrapeCity.ActiveReports.PageReportModel
{
    /// <summary>XML helpers shared by the model objects.</summary>
    internal static class Rdl
    {
        internal static XElement Child(XElement parent, string name)
        {
            return parent == null ? null : parent.Element(parent.Name.Namespace + name);
        }

        internal static IEnumerable<XElement> Children(XElement parent, string name)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements(parent.Name.Namespace + name);
        }

        internal static XElement EnsureChild(XElement parent, string name)
        {
            var el = Child(parent, name);
            if (el == null)
            {
                el = new XElement(parent.Name.Namespace + name);
                parent.Add(el);
            }
            return el;
        }

        internal static string Text(XElement parent, string name)
        {
            var el = Child(parent, name);
            return el == null ? null : el.Value;
        }

        internal static string Name(XElement el)
        {
            var a = el == null ? null : el.Attribute("Name");
            return a == null ? null : a.Value;
        }
    }

    /// <summary>
    /// The report definition (the root Report element).
    /// </summary>
    public class Report
    {
        internal readonly XElement Element;

        internal Report(XElement element)
        {
            Element = element;
            ReportParameters = new ReportParameterCollection(
                Rdl.Children(Rdl.Child(element, "ReportParameters"), "ReportParameter").Select(x => new ReportParameter(x)).ToList());
            Body = new Body(Rdl.EnsureChild(element, "Body"));
        }

        /// <summary>
        /// Read-only here, whereas ActiveReports' ReportParameterCollection lets parameters be
        /// added and removed in code.
        /// </summary>
        public ReportParameterCollection ReportParameters { get; private set; }

        public Body Body { get; private set; }

        public Length PageWidth { get { return GetPageLength("PageWidth", "8.5in"); } set { SetPageLength("PageWidth", value); } }

        public Length PageHeight { get { return GetPageLength("PageHeight", "11in"); } set { SetPageLength("PageHeight", value); } }

        public Length Width { get { return GetLength(Element, "Width", "0in"); } set { SetLength(Element, "Width", value); } }

        public Length TopMargin { get { return GetPageLength("TopMargin", "0in"); } set { SetPageLength("TopMargin", value); } }

        public Length BottomMargin { get { return GetPageLength("BottomMargin", "0in"); } set { SetPageLength("BottomMargin", value); } }

        public Length LeftMargin { get { return GetPageLength("LeftMargin", "0in"); } set { SetPageLength("LeftMargin", value); } }

        public Length RightMargin { get { return GetPageLength("RightMargin", "0in"); } set { SetPageLength("RightMargin", value); } }

        private Length GetPageLength(string name, string byDefault)
        {
            return GetLength(Element, name, byDefault);
        }

        private void SetPageLength(string name, Length value)
        {
            SetLength(Element, name, value);
        }

        private static Length GetLength(XElement holder, string name, string byDefault)
        {
            var text = Rdl.Text(holder, name);
            return new Length(string.IsNullOrWhiteSpace(text) ? byDefault : text.Trim());
        }

        private static void SetLength(XElement holder, string name, Length value)
        {
            Rdl.EnsureChild(holder, name).Value = value.ToString();
        }
    }

    public class ReportParameterCollection : ReadOnlyCollection<ReportParameter>
    {
        internal ReportParameterCollection(IList<ReportParameter> list) : base(list)
        {
        }
    }

    /// <summary>
    /// One report parameter; its default values are what the report runs with.
    /// </summary>
    public class ReportParameter
    {
        internal readonly XElement Element;

        internal ReportParameter(XElement element)
        {
            Element = element;
            DefaultValue = new DefaultValue(element);
        }

        public string Name
        {
            get { return Rdl.Name(Element); }
        }

        public DefaultValue DefaultValue { get; private set; }
    }

    public class DefaultValue
    {
        internal DefaultValue(XElement parameter)
        {
            Values = new ExpressionInfoCollection(parameter);
        }

        public ExpressionInfoCollection Values { get; private set; }
    }

    /// <summary>
    /// The DefaultValue/Values/Value list of a parameter; every change is written to the XML.
    /// </summary>
    public class ExpressionInfoCollection : Collection<ExpressionInfo>
    {
        private readonly XElement parameter;
        private readonly bool loading;

        internal ExpressionInfoCollection(XElement parameter)
        {
            this.parameter = parameter;
            loading = true;
            var values = Rdl.Child(Rdl.Child(parameter, "DefaultValue"), "Values");
            foreach (var v in Rdl.Children(values, "Value"))
            {
                Add(v.Value);
            }
            loading = false;
        }

        protected override void InsertItem(int index, ExpressionInfo item)
        {
            base.InsertItem(index, item);
            Write();
        }

        protected override void SetItem(int index, ExpressionInfo item)
        {
            base.SetItem(index, item);
            Write();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Write();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Write();
        }

        private void Write()
        {
            if (loading)
            {
                return;
            }
            var ns = parameter.Name.Namespace;
            var values = Rdl.EnsureChild(Rdl.EnsureChild(parameter, "DefaultValue"), "Values");
            values.RemoveNodes();
            foreach (var item in this)
            {
                values.Add(new XElement(ns + "Value", item == null ? null : item.ToString()));
            }
        }
    }

    public class Body
    {
        internal readonly XElement Element;

        internal Body(XElement element)
        {
            Element = element;
            ReportItems = new ReportItemCollection(Rdl.Child(element, "ReportItems"));
        }

        /// <summary>
        /// Built once from the XML and read-only, so report items cannot be added here, whereas
        /// ActiveReports lets code add items to Body.ReportItems.
        /// </summary>
        public ReportItemCollection ReportItems { get; private set; }
    }

    public class ReportItemCollection : ReadOnlyCollection<ReportItem>
    {
        internal ReportItemCollection(XElement reportItems) : base(
            (reportItems == null ? Enumerable.Empty<XElement>() : reportItems.Elements())
                .Select(ReportItem.Create).ToList())
        {
        }
    }

    /// <summary>
    /// An item of the report body (text box, table, ...).
    /// </summary>
    public class ReportItem
    {
        internal readonly XElement Element;

        internal ReportItem(XElement element)
        {
            Element = element;
        }

        public string Name
        {
            get { return Rdl.Name(Element); }
        }

        internal static ReportItem Create(XElement element)
        {
            if (element.Name.LocalName == "Table") return new Table(element);
            return element.Name.LocalName == "Textbox" ? new TextBox(element) : new ReportItem(element);
        }
    }

    public class Table : ReportItem
    {
        internal Table(XElement element) : base(element)
        {
            TableColumns = new TableColumnCollection(
                Rdl.Children(Rdl.Child(element, "TableColumns"), "TableColumn").Select(x => new TableColumn(x)).ToList());
            Details = new TableDetails(Rdl.Child(element, "Details"));
            Header = new TableDetails(Rdl.Child(element, "Header"));
        }

        public TableColumnCollection TableColumns { get; private set; }

        /// <summary>The header rows (same shape as Details: TableRows with their cells).</summary>
        public TableDetails Header { get; private set; }

        public TableDetails Details { get; private set; }
    }

    public class TableColumnCollection : ReadOnlyCollection<TableColumn>
    {
        internal TableColumnCollection(IList<TableColumn> list) : base(list)
        {
        }
    }

    public class TableColumn
    {
        internal readonly XElement Element;

        internal TableColumn(XElement element)
        {
            Element = element;
            Visibility = new ItemVisibility(element);
        }

        public ItemVisibility Visibility { get; private set; }
    }

    public class TableDetails
    {
        internal TableDetails(XElement element)
        {
            TableRows = new TableRowCollection(
                Rdl.Children(Rdl.Child(element, "TableRows"), "TableRow").Select(x => new TableRow(x)).ToList());
        }

        public TableRowCollection TableRows { get; private set; }
    }

    public class TableRowCollection : ReadOnlyCollection<TableRow>
    {
        internal TableRowCollection(IList<TableRow> list) : base(list)
        {
        }
    }

    public class TableRow
    {
        internal readonly XElement Element;

        internal TableRow(XElement element)
        {
            Element = element;
            Visibility = new ItemVisibility(element);
            TableCells = Rdl.Children(Rdl.Child(element, "TableCells"), "TableCell").Select(x => new TableCell(x)).ToList();
        }

        public ItemVisibility Visibility { get; private set; }

        public IList<TableCell> TableCells { get; private set; }
    }

    public class TableCell
    {
        internal TableCell(XElement element)
        {
            ReportItems = new ReportItemCollection(Rdl.Child(element, "ReportItems"));
        }

        public ReportItemCollection ReportItems { get; private set; }
    }

    /// <summary>A text box; Value is its text or expression.</summary>
    public class TextBox : ReportItem
    {
        internal TextBox(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Get-only in this stub, whereas ActiveReports' TextBox.Value can also be assigned.
        /// </summary>
        public ExpressionInfo Value
        {
            get
            {
                var text = Rdl.Text(Element, "Value");
                return text == null ? null : (ExpressionInfo)text;
            }
        }
    }

    /// <summary>
    /// The Visibility of a column or row: Hidden is an expression such as "true", "false" or "=...".
    /// </summary>
    public class ItemVisibility
    {
        private readonly XElement owner;

        internal ItemVisibility(XElement owner)
        {
            this.owner = owner;
        }

        public ExpressionInfo Hidden
        {
            get
            {
                var text = Rdl.Text(Rdl.Child(owner, "Visibility"), "Hidden");
                return text == null ? null : (ExpressionInfo)text;
            }
            set
            {
                if (value == null)
                {
                    var hidden = Rdl.Child(Rdl.Child(owner, "Visibility"), "Hidden");
                    if (hidden != null)
                    {
                        hidden.Remove();
                    }
                    return;
                }
                Rdl.EnsureChild(Rdl.EnsureChild(owner, "Visibility"), "Hidden").Value = value.ToString();
            }
        }
    }
}
