/*
 * Code-behind for a user control whose constructor only loads its XAML content; it adds no logic
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Model;
using Telerik.Windows.Controls;

namespace Backstage.Bussiness
{
    /// <summary>
    /// Interaction logic for AddPayMethod.xaml
    /// </summary>
    public partial class AddPayMethod : UserControl
    {
        public AddPayMethod()
        {
            InitializeComponent();
        }
    }
}
