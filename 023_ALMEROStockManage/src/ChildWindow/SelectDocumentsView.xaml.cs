/*
 * Hosts a dialog for picking payables documents. The constructor builds a SelectDocumentsModel
 * from a type code and an optional starting list, and installs it as both ViewModel and
 * DataContext. Callers read the picked items back through Result.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using MahApps.Metro.Controls;

using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight;
using StockModels.ModelSet;
using System.Collections.Generic;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// SelectDocumentsView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectDocumentsView : MetroWindow
    {
        /// <summary>
        /// Its callback mirrors each new value into DataContext, keeping the bindings on the
        /// current model.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(SelectDocumentsModel),
            typeof(SelectDocumentsView),
            new PropertyMetadata(null, (o, args) =>
            {
                (o as SelectDocumentsView).DataContext = args.NewValue;
            }));

        public SelectDocumentsModel ViewModel
        {
            get { return (SelectDocumentsModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public SelectDocumentsView(Int16 type, IEnumerable<PayablesDocumentItem> docList = null)
        {
            InitializeComponent();
            ViewModel = new SelectDocumentsModel(this, type, docList);
        }

        /// <summary>
        /// Reads through to the view model on each access, so it returns whatever list the model
        /// holds at that moment.
        /// </summary>
        public IList<PayablesDocumentItem> Result { get { return ViewModel.Result; } }

    }
}
