/*
 * A dialog for adding or editing a supplier category, optionally for a given code. The constructor
 * builds an AddOrEditSupplierCategoryModel from that code and this window. The ViewModel
 * property's change callback makes it the DataContext.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.ValidationRules;
using MahApps.Metro.Controls;
using System.Windows;
namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddOrEditSupplierCategoryView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrEditSupplierCategoryView : MetroWindow
    {
        /// <summary>
        /// The change callback copies each new value into DataContext.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddOrEditSupplierCategoryModel), typeof(AddOrEditSupplierCategoryView), new PropertyMetadata(null, (o, args) => (o as FrameworkElement).DataContext = args.NewValue));
        public AddOrEditSupplierCategoryModel ViewModel
        {
            get
            {
                return (AddOrEditSupplierCategoryModel)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        public AddOrEditSupplierCategoryView(string code = null)
        {
            this.InitializeComponent();
            // With the default argument the model receives a null code.
            this.ViewModel = new AddOrEditSupplierCategoryModel(code,this);
        }
    }
}
