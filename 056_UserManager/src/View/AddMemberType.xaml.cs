/*
 * Code-behind for a user control that builds its XAML content and then keeps whatever view model
 * the markup assigned as its DataContext in a field.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using UserManager.ViewModel;
namespace UserManager.View
{
    /// <summary>
    /// AddMemberType.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberType : UserControl
    {
        IUnityContainer _unity;
        IRegionManager _region;

        /// <summary>
        /// Null when the DataContext is not an AddMemberTypeViewModel, because the as-cast yields
        /// null rather than throwing.
        /// </summary>
        AddMemberTypeViewModel _vm;
        public AddMemberType()
        {
            this.InitializeComponent();
            //init viewmodel
            _vm = this.DataContext as AddMemberTypeViewModel;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
