/*
 * A Metro dialog for adding or editing a goods category, owned by the main window. Its constructor
 * builds an AddGoodsTypeVM from the category, the add flag, the parent category and the window
 * itself. The ViewModel dependency property's change callback then makes that view model the
 * DataContext.
 */
using ALMERO.StockManage.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.Utils;
using MahApps.Metro;
using MahApps.Metro.Controls;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// AddGoodsType.xaml 的交互逻辑
    /// </summary>
    public partial class AddGoodsType : MetroWindow
    {
        /// <summary>
        /// Each change of this property is copied into DataContext, so XAML bindings follow
        /// whichever view model is assigned.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(AddGoodsTypeVM), typeof(AddGoodsType), new PropertyMetadata(null, (o, args) => (o as FrameworkElement).DataContext = args.NewValue));
        public AddGoodsTypeVM ViewModel
        {
            get
            {
                return (AddGoodsTypeVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        public AddGoodsType(GoodsCategoryModel model, bool isAdd,GoodsCategoryModel parentModel)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // The assignment goes through the ViewModel property, so its callback sets DataContext
            // here; the view model also gets a reference to this window.
            ViewModel = new AddGoodsTypeVM(model,isAdd,parentModel,this);
        }
    }
}
