// Stand-in for Telerik UI for WPF, written from this project's callers: the grid columns and
// GridViewLength.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    /// <summary>Unit of a GridViewLength (the callers give only Star).</summary>
    public enum GridViewLengthUnitType
    {
        /// <summary>
        /// Telerik's own enum also has Auto, Pixel, SizeToCells and SizeToHeader; this stub has
        /// only Star.
        /// </summary>
        Star
    }

    /// <summary>Column width in stars; converts to the DataGrid's DataGridLength.</summary>
    public struct GridViewLength
    {
        private readonly double value;

        /// <summary>
        /// The unitType argument is dropped, so every GridViewLength converts to a star width: new
        /// GridViewLength(2, ...) gives a 2* DataGridLength. Telerik's GridViewLength keeps the
        /// unit it is given.
        /// </summary>
        public GridViewLength(double value, GridViewLengthUnitType unitType)
        {
            this.value = value;
        }

        public static implicit operator DataGridLength(GridViewLength length) =>
            new DataGridLength(length.value, DataGridLengthUnitType.Star);
    }

    /// <summary>
    /// Column showing CellTemplate (CellEditTemplate while editing). The cell content is wrapped in a
    /// GridViewCell; HeaderTextAlignment aligns the header, IsVisible shows or hides the column.
    /// </summary>
    public class GridViewColumn : DataGridTemplateColumn
    {
        public static readonly DependencyProperty HeaderTextAlignmentProperty = DependencyProperty.Register(
            "HeaderTextAlignment", typeof(TextAlignment), typeof(GridViewColumn), new PropertyMetadata(TextAlignment.Left, OnHeaderTextAlignmentChanged));

        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register(
            "TextAlignment", typeof(TextAlignment), typeof(GridViewColumn), new PropertyMetadata(TextAlignment.Left));

        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register(
            "IsVisible", typeof(bool), typeof(GridViewColumn),
            new PropertyMetadata(true, (d, e) => ((DataGridColumn)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

        public static readonly DependencyProperty CellEditTemplateProperty = DependencyProperty.Register(
            "CellEditTemplate", typeof(DataTemplate), typeof(GridViewColumn),
            new PropertyMetadata(null, (d, e) => ((DataGridTemplateColumn)d).CellEditingTemplate = (DataTemplate)e.NewValue));

        public TextAlignment HeaderTextAlignment
        {
            get { return (TextAlignment)GetValue(HeaderTextAlignmentProperty); }
            set { SetValue(HeaderTextAlignmentProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public DataTemplate CellEditTemplate
        {
            get { return (DataTemplate)GetValue(CellEditTemplateProperty); }
            set { SetValue(CellEditTemplateProperty, value); }
        }

        /// <summary>
        /// Each change builds a new header style that holds only the alignment setter and puts it
        /// in HeaderStyle, so it replaces any HeaderStyle the column had before. In Telerik,
        /// HeaderTextAlignment and the header cell style are separate properties.
        /// </summary>
        private static void OnHeaderTextAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (DataGridColumn)d;
            var style = new Style(typeof(DataGridColumnHeader));
            style.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, ToHorizontal((TextAlignment)e.NewValue)));
            column.HeaderStyle = style;
        }

        internal static HorizontalAlignment ToHorizontal(TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Center: return HorizontalAlignment.Center;
                case TextAlignment.Right: return HorizontalAlignment.Right;
                case TextAlignment.Justify: return HorizontalAlignment.Stretch;
                default: return HorizontalAlignment.Left;
            }
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) =>
            Wrap(CreateCellElement(cell, dataItem));

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) =>
            Wrap(CreateEditingElement(cell, dataItem));

        /// <summary>The element shown in a cell.</summary>
        protected virtual FrameworkElement CreateCellElement(DataGridCell cell, object dataItem) =>
            base.GenerateElement(cell, dataItem);

        /// <summary>The element shown in a cell in edit mode.</summary>
        protected virtual FrameworkElement CreateEditingElement(DataGridCell cell, object dataItem) =>
            base.GenerateEditingElement(cell, dataItem);

        private FrameworkElement Wrap(FrameworkElement content) =>
            content == null ? null : new GridViewCell(this, content) { HorizontalContentAlignment = ToHorizontal(TextAlignment) };
    }

    /// <summary>Column bound to a member of the row item through DataMemberBinding.</summary>
    public class GridViewBoundColumnBase : GridViewColumn
    {
        private Binding dataMemberBinding;

        /// <summary>Binding to the row item's member; it also gives the sort path.</summary>
        public Binding DataMemberBinding
        {
            get { return dataMemberBinding; }
            set
            {
                dataMemberBinding = value;
                if (value?.Path != null && string.IsNullOrEmpty(SortMemberPath)) SortMemberPath = value.Path.Path;
                ClipboardContentBinding = value;
            }
        }
    }

    /// <summary>Column showing DataMemberBinding as text (or CellTemplate when set), edited in a TextBox.</summary>
    public class GridViewDataColumn : GridViewBoundColumnBase
    {
        /// <summary>Format of the shown value, e.g. "yyyy-MM-dd" or "{0:N2}".</summary>
        public string DataFormatString { get; set; }

        protected override FrameworkElement CreateCellElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null || DataMemberBinding == null) return base.CreateCellElement(cell, dataItem);
            var text = new TextBlock { TextAlignment = TextAlignment, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };
            var binding = CopyBinding(DataMemberBinding, BindingMode.OneWay);
            if (!string.IsNullOrEmpty(DataFormatString)) binding.StringFormat = DataFormatString;
            text.SetBinding(TextBlock.TextProperty, binding);
            return text;
        }

        protected override FrameworkElement CreateEditingElement(DataGridCell cell, object dataItem)
        {
            if (CellEditTemplate != null || DataMemberBinding == null) return base.CreateEditingElement(cell, dataItem);
            var box = new TextBox { TextAlignment = TextAlignment };
            box.SetBinding(TextBox.TextProperty, CopyBinding(DataMemberBinding, BindingMode.TwoWay));
            return box;
        }

        internal static Binding CopyBinding(Binding source, BindingMode mode)
        {
            var copy = new Binding
            {
                Path = source.Path,
                Mode = mode,
                Converter = source.Converter,
                ConverterParameter = source.ConverterParameter,
                ConverterCulture = source.ConverterCulture,
                StringFormat = source.StringFormat,
                TargetNullValue = source.TargetNullValue,
                FallbackValue = source.FallbackValue,
                UpdateSourceTrigger = source.UpdateSourceTrigger,
                ValidatesOnDataErrors = source.ValidatesOnDataErrors,
                ValidatesOnExceptions = source.ValidatesOnExceptions,
                NotifyOnValidationError = source.NotifyOnValidationError
            };
            if (source.ElementName != null) copy.ElementName = source.ElementName;
            else if (source.RelativeSource != null) copy.RelativeSource = source.RelativeSource;
            else if (source.Source != null) copy.Source = source.Source;
            return copy;
        }
    }

    /// <summary>Column showing DataMemberBinding as a check box, editable unless the column is read-only.</summary>
    public class GridViewCheckBoxColumn : GridViewBoundColumnBase
    {
        protected override FrameworkElement CreateCellElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null || DataMemberBinding == null) return base.CreateCellElement(cell, dataItem);
            var box = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, IsHitTestVisible = false, Focusable = false };
            box.SetBinding(ToggleButton.IsCheckedProperty, GridViewDataColumn.CopyBinding(DataMemberBinding, BindingMode.OneWay));
            return box;
        }

        protected override FrameworkElement CreateEditingElement(DataGridCell cell, object dataItem)
        {
            if (CellEditTemplate != null || DataMemberBinding == null) return base.CreateEditingElement(cell, dataItem);
            var box = new CheckBox { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
            box.SetBinding(ToggleButton.IsCheckedProperty, GridViewDataColumn.CopyBinding(DataMemberBinding, BindingMode.TwoWay));
            return box;
        }
    }

    /// <summary>
    /// Column showing a link: the text comes from ContentBinding (or DataMemberBinding), the address
    /// from DataMemberBinding. Clicking raises Hyperlink.Click, which bubbles to the grid.
    /// </summary>
    public class GridViewHyperlinkColumn : GridViewBoundColumnBase
    {
        public GridViewHyperlinkColumn()
        {
            IsReadOnly = true;
        }

        public Binding ContentBinding { get; set; }

        protected override FrameworkElement CreateCellElement(DataGridCell cell, object dataItem)
        {
            if (CellTemplate != null) return base.CreateCellElement(cell, dataItem);
            var link = new HyperlinkButton { TextAlignment = TextAlignment, VerticalAlignment = VerticalAlignment.Center };
            var textBinding = ContentBinding ?? DataMemberBinding;
            if (textBinding != null)
            {
                var run = new Run();
                run.SetBinding(Run.TextProperty, GridViewDataColumn.CopyBinding(textBinding, BindingMode.OneWay));
                link.Link.Inlines.Add(run);
            }
            if (DataMemberBinding != null && ContentBinding != null)
            {
                var uri = GridViewDataColumn.CopyBinding(DataMemberBinding, BindingMode.OneWay);
                uri.Converter = uri.Converter ?? new ToUriConverter();
                link.Link.SetBinding(Hyperlink.NavigateUriProperty, uri);
            }
            return link;
        }

        private sealed class ToUriConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
                value is Uri uri ? uri : (value != null && Uri.TryCreate(value.ToString(), UriKind.RelativeOrAbsolute, out Uri made) ? made : null);

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) =>
                throw new NotSupportedException();
        }
    }

    /// <summary>Link column whose link text is DataMemberBinding.</summary>
    public class GridViewDynamicHyperlinkColumn : GridViewHyperlinkColumn
    {
    }

    /// <summary>
    /// Column with a toggle button that shows or hides the row details; the grid raises
    /// RowDetailsVisibilityChanging first.
    /// </summary>
    public class GridViewToggleRowDetailsColumn : GridViewColumn
    {
        public GridViewToggleRowDetailsColumn()
        {
            IsReadOnly = true;
            Width = new DataGridLength(24);
        }

        protected override FrameworkElement CreateCellElement(DataGridCell cell, object dataItem)
        {
            var toggle = new ToggleButton { Content = "+", Focusable = false, VerticalAlignment = VerticalAlignment.Center };
            toggle.Click += OnToggleClick;
            toggle.Loaded += (s, e) =>
            {
                var row = toggle.ParentOfType<DataGridRow>();
                toggle.IsChecked = row != null && row.DetailsVisibility == Visibility.Visible;
                toggle.Content = toggle.IsChecked == true ? "-" : "+";
            };
            return toggle;
        }

        private static void OnToggleClick(object sender, RoutedEventArgs e)
        {
            var toggle = (ToggleButton)sender;
            var row = toggle.ParentOfType<DataGridRow>();
            if (row == null) return;
            var show = row.DetailsVisibility != Visibility.Visible;
            row.ParentOfType<GridViewDataControl>()?.OnRowDetailsVisibilityChanging(row as GridViewRow);
            row.DetailsVisibility = show ? Visibility.Visible : Visibility.Collapsed;
            toggle.IsChecked = show;
            toggle.Content = show ? "-" : "+";
        }
    }
}
