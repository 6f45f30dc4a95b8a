/*
 * Implements a multi-select combo box whose options are the keys of a string-keyed dictionary,
 * shown as check-box nodes headed by a "全部" entry that selects or clears all. Setting ItemsSource
 * rebuilds the node list, and setting SelectedItems marks matching nodes and refreshes Text.
 * Clicking a check box syncs the "全部" node, rebuilds SelectedItems from the checked nodes and
 * their ItemsSource values, and refreshes Text. Text is the comma-joined titles of the checked
 * nodes and falls back to DefaultText when that is empty. Rebuilt nodes start unselected, so
 * SelectedItems has to be set after ItemsSource to show as checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// Interaction logic for MultiComboBox.xaml
    /// </summary>
    public partial class MultiComboBox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds a leading "全部" node when ItemsSource has any key, then one Node per key; this same
        /// collection is the combo's ItemsSource, so Clear and Add on it update the view.
        /// </summary>
        private ObservableCollection<Node> _nodeList;
        public MultiComboBox()
        {
            this.InitializeComponent();
            _nodeList = new ObservableCollection<Node>();
        }
        /// <summary>
        /// Gets / sets the Items
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource"
           , typeof(Dictionary<string, object>), typeof(MultiComboBox), new FrameworkPropertyMetadata(null, OnItemsSourceChanged));

        public Dictionary<string, object> ItemsSource
        {
            get { return (Dictionary<string, object>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }


        /// <summary>
        /// 选择的项
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems"
                  , typeof(Dictionary<string, object>), typeof(MultiComboBox), new FrameworkPropertyMetadata(null, OnSelectedItemsChanged));
        /// <summary>
        /// Keyed by title like ItemsSource. SetSelectedItems and Clear change the instance in
        /// place, which raises no property change, so the callback only runs when a new dictionary
        /// is assigned.
        /// </summary>
        public Dictionary<string, object> SelectedItems
        {
            get { return (Dictionary<string, object>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }


        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text"
            , typeof(string), typeof(MultiComboBox), new UIPropertyMetadata(string.Empty));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText"
         , typeof(string), typeof(MultiComboBox), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Shown in place of Text when SetText produces an empty string.
        /// </summary>
        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }

        /// <summary>
        /// Rebuilding discards earlier selections, because new nodes start unselected and
        /// SelectedItems is not reapplied here.
        /// </summary>
        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiComboBox multicombo = (MultiComboBox)d;
            multicombo.DisplayInControl();
        }
        /// <summary>
        /// Only marks nodes whose title matches a key; nodes already checked stay checked, and keys
        /// without a node are ignored.
        /// </summary>
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MultiComboBox multicombo = (MultiComboBox)d;
            multicombo.SelectNodes();
            multicombo.SetText();
        }


        /// <summary>
        /// Occurs when [check changed].
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Branches on the clicked box's content: the "全部" box sets every node, itself
            // included, to its own checked state.
            System.Windows.Controls.CheckBox IsSelectedCHeckBox = (System.Windows.Controls.CheckBox)sender;
            if (IsSelectedCHeckBox.Content.Equals("全部"))
            {
                if (IsSelectedCHeckBox.IsChecked.Value)
                {
                    foreach (Node VARIABLE in _nodeList)
                    {
                        VARIABLE.IsSelected = true;
                    }
                }
                else
                {
                    foreach (Node VARIABLE in _nodeList)
                    {
                        VARIABLE.IsSelected = false;
                    }
                }
            }
            else
            {
                // For any other box, counts the checked real items from node state and checks "全部"
                // only when all of them are checked. E.g. 3 items give 4 nodes, and 3 checked
                // items check it; unchecking any item unchecks it. A "全部" node exists here, since
                // nodes, and so check boxes, exist only when ItemsSource had keys.
                int checkedNodeCount = 0;
                foreach (Node VARIABLE in _nodeList)
                {
                    if (VARIABLE.IsSelected)
                    {
                        if (VARIABLE.Title != "全部")
                            checkedNodeCount += 1;
                    }
                }
                if (checkedNodeCount == (_nodeList.Count - 1))
                {
                    _nodeList.FirstOrDefault(i => i.Title == "全部").IsSelected = true;
                }
                else
                    _nodeList.FirstOrDefault(i => i.Title == "全部").IsSelected = false;
            }
            // Node state is written out first so SetText sees a non-null SelectedItems and builds
            // the text.
            SetSelectedItems();
            SetText();
        }

        /// <summary>
        /// Selects all.
        /// </summary>
        public void SelectAll()
        {
            // Checks the "全部" node too, so the header box matches, then writes out the same way as
            // a click.
            foreach (Node nd in _nodeList)
            {
                nd.IsSelected = true;
            }
            SetSelectedItems();
            SetText();

        }

        private void PART_ClearText_Click(object sender, RoutedEventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // Sets Text to null rather than DefaultText, and empties SelectedItems in place, so no
            // SelectedItems callback runs and a source holding that dictionary sees it emptied.
            this.Text = null;
            foreach (Node nd in _nodeList)
            {
                nd.IsSelected = false;
            }
            if (this.SelectedItems == null) return;
            this.SelectedItems.Clear();
        }

        private void SelectNodes()
        {
            // A null dictionary leaves the nodes as they are.
            if (this.SelectedItems == null) return;

            foreach (var keyValue in this.SelectedItems)
            {
                var node = _nodeList.FirstOrDefault(i => i.Title == keyValue.Key);
                if (node != null)
                    node.IsSelected = true;
            }
        }
        private void SetSelectedItems()
        {
            // The first write assigns a new dictionary, which raises OnSelectedItemsChanged while
            // it is still empty; later writes reuse the instance.
            if (this.SelectedItems == null)
                this.SelectedItems = new Dictionary<string, object>();
            this.SelectedItems.Clear();
            foreach (Node VARIABLE in _nodeList)
            {
                // Titles are the ItemsSource keys, so the indexer finds each checked node's value;
                // "全部" is never copied.
                if (VARIABLE.IsSelected && VARIABLE.Title != "全部" && this.ItemsSource.Count > 0)
                {
                    this.SelectedItems.Add(VARIABLE.Title, this.ItemsSource[VARIABLE.Title]);

                }
            }
        }

        private void DisplayInControl()
        {
            _nodeList.Clear();
            if (this.ItemsSource != null)
            {
                // The "全部" node is added only when there are items, so an empty dictionary gives
                // an empty list.
                if (this.ItemsSource.Count > 0)
                    _nodeList.Add(new Node("全部"));
                foreach (KeyValuePair<string, object> VARIABLE in this.ItemsSource)
                {
                    Node nd = new Node(VARIABLE.Key);
                    _nodeList.Add(nd);
                }
            }

            this.MultiSelectCombo.ItemsSource = _nodeList;
        }

        private void SetText()
        {
            // Titles are joined in node order, which is ItemsSource order, not SelectedItems
            // order; e.g. checked A and C give "A,C". With a null SelectedItems the existing Text
            // is kept.
            if (this.SelectedItems != null)
            {
                var strBuilder = new StringBuilder();
                foreach (Node nd in _nodeList)
                {
                    if (nd.IsSelected && nd.Title != "全部")
                    {
                        strBuilder.Append(nd.Title);
                        strBuilder.Append(',');
                    }
                }
                this.Text = strBuilder.ToString().TrimEnd(',');
            }
            // Empty text, as when nothing is checked, falls back to DefaultText.
            if (string.IsNullOrEmpty(this.Text))
                this.Text = this.DefaultText;
        }



        /// <summary>
        /// State of one option row; both setters raise PropertyChanged on every assignment, even
        /// with an unchanged value, so anything bound to a node refreshes whenever the loops above
        /// write IsSelected.
        /// </summary>
        public class Node : INotifyPropertyChanged
        {
            public Node(string title)
            {
                Title = title;
            }

            private string _title;
            /// <summary>
            /// Gets or sets the title.
            /// </summary>
            /// <value>
            /// The title.
            /// </value>
            public string Title
            {
                get { return _title; }
                set
                {
                    _title = value;
                    NotifyPropertyChanged("Title");
                }
            }

            private bool _isSelected;
            /// <summary>
            /// Gets or sets a value indicating whether this instance is selected.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
            /// </value>
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }

            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            protected void NotifyPropertyChanged(String propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }


    }
}
