// Stand-in for Telerik UI for WPF, written from this project's callers: RadTileList / Tile / TileType
// and RadTileView / RadTileViewItem / TileViewMaximizeMode.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    /// <summary>Size of a tile: one cell, two cells wide, or two by two.</summary>
    public enum TileType
    {
        Single,
        Double,
        Quadruple
    }

    /// <summary>ListBox whose tiles flow in columns, top to bottom. A click on the selected tile unselects it.</summary>
    public class RadTileList : ListBox
    {
        public RadTileList()
        {
            var panel = new FrameworkElementFactory(typeof(WrapPanel));
            panel.SetValue(WrapPanel.OrientationProperty, Orientation.Vertical);
            ItemsPanel = new ItemsPanelTemplate(panel);
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Auto);
            ScrollViewer.SetVerticalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
        }

        protected override DependencyObject GetContainerForItemOverride() => new Tile();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is Tile;
    }

    /// <summary>ListBoxItem sized by its TileType.</summary>
    public class Tile : ListBoxItem
    {
        private const double CellSize = 150;
        private const double Gap = 5;

        public static readonly DependencyProperty TileTypeProperty = DependencyProperty.Register(
            "TileType", typeof(TileType), typeof(Tile), new PropertyMetadata(TileType.Single, (d, e) => ((Tile)d).ApplySize()));

        public Tile()
        {
            Margin = new Thickness(Gap);
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Stretch;
            ApplySize();
        }

        public TileType TileType
        {
            get { return (TileType)GetValue(TileTypeProperty); }
            set { SetValue(TileTypeProperty, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!IsSelected)
            {
                base.OnMouseLeftButtonDown(e);
                return;
            }
            IsSelected = false;
            e.Handled = true;
        }

        private void ApplySize()
        {
            Height = TileType == TileType.Quadruple ? CellSize * 2 + Gap * 2 : CellSize;
            Width = TileType == TileType.Single ? CellSize : CellSize * 2 + Gap * 2;
        }
    }

    /// <summary>Which tiles of a RadTileView may be maximized.</summary>
    public enum TileViewMaximizeMode
    {
        Zero,
        One,
        ZeroOrOne
    }

    /// <summary>
    /// Items in a grid of ColumnsCount columns. Each item is a RadTileViewItem whose header uses
    /// ItemTemplate and whose content uses ContentTemplate.
    /// </summary>
    public class RadTileView : ItemsControl
    {
        public static readonly DependencyProperty ColumnsCountProperty = DependencyProperty.Register(
            "ColumnsCount", typeof(int), typeof(RadTileView), new PropertyMetadata(0, (d, e) => ((RadTileView)d).ApplyColumns()));

        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.Register(
            "ContentTemplate", typeof(DataTemplate), typeof(RadTileView), new PropertyMetadata(null));

        public static readonly DependencyProperty MaximizeModeProperty = DependencyProperty.Register(
            "MaximizeMode", typeof(TileViewMaximizeMode), typeof(RadTileView), new PropertyMetadata(TileViewMaximizeMode.ZeroOrOne));

        public RadTileView()
        {
            ApplyColumns();
        }

        public int ColumnsCount
        {
            get { return (int)GetValue(ColumnsCountProperty); }
            set { SetValue(ColumnsCountProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        /// <summary>Kept as set (tiles in this stand-in are never maximized).</summary>
        public TileViewMaximizeMode MaximizeMode
        {
            get { return (TileViewMaximizeMode)GetValue(MaximizeModeProperty); }
            set { SetValue(MaximizeModeProperty, value); }
        }

        /// <summary>
        /// The tiles stay in item order in a UniformGrid and cannot be moved. Telerik's RadTileView
        /// also lets the user drag tiles to reorder them.
        /// </summary>
        private void ApplyColumns()
        {
            var panel = new FrameworkElementFactory(typeof(UniformGrid));
            if (ColumnsCount > 0) panel.SetValue(UniformGrid.ColumnsProperty, ColumnsCount);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }

        protected override DependencyObject GetContainerForItemOverride() => new RadTileViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is RadTileViewItem;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is RadTileViewItem tile && !ReferenceEquals(tile, item))
            {
                tile.Content = item;
                if (ContentTemplate != null) tile.ContentTemplate = ContentTemplate;
            }
        }
    }

    /// <summary>
    /// Tile of RadTileView: a header row (with the tile's maximize toggle) above the content, sized by
    /// RestoredWidth / RestoredHeight. The toggle maximizes nothing: the only caller sets
    /// MaximizeMode Zero and hides the toggle.
    /// </summary>
    public class RadTileViewItem : HeaderedContentControl
    {
        public static readonly DependencyProperty RestoredWidthProperty = DependencyProperty.Register(
            "RestoredWidth", typeof(double), typeof(RadTileViewItem),
            new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((FrameworkElement)d).Width = (double)e.NewValue));

        public static readonly DependencyProperty RestoredHeightProperty = DependencyProperty.Register(
            "RestoredHeight", typeof(double), typeof(RadTileViewItem),
            new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((FrameworkElement)d).Height = (double)e.NewValue));

        public RadTileViewItem()
        {
            var toggle = new FrameworkElementFactory(typeof(ToggleButton));
            toggle.SetValue(DockPanel.DockProperty, Dock.Right);
            toggle.SetValue(ToggleButton.ContentProperty, "□");
            toggle.SetValue(UIElement.FocusableProperty, false);
            var header = new FrameworkElementFactory(typeof(ContentPresenter));
            header.SetValue(ContentPresenter.ContentSourceProperty, "Header");
            var headerRow = new FrameworkElementFactory(typeof(DockPanel));
            headerRow.SetValue(DockPanel.DockProperty, Dock.Top);
            headerRow.AppendChild(toggle);
            headerRow.AppendChild(header);
            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(ContentPresenter.ContentSourceProperty, "Content");
            var root = new FrameworkElementFactory(typeof(DockPanel));
            root.AppendChild(headerRow);
            root.AppendChild(content);
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.AppendChild(root);
            Template = new ControlTemplate(typeof(RadTileViewItem)) { VisualTree = border };
        }

        public double RestoredWidth
        {
            get { return (double)GetValue(RestoredWidthProperty); }
            set { SetValue(RestoredWidthProperty, value); }
        }

        public double RestoredHeight
        {
            get { return (double)GetValue(RestoredHeightProperty); }
            set { SetValue(RestoredHeightProperty, value); }
        }
    }
}
