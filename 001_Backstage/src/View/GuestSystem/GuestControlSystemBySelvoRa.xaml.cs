/*
 * Loads its markup, creates its view model from a url and a database name, and binds the markup to
 * that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemBySelvoRa : UserControl
    {
        /// <summary>
        /// Reassigning this field later does not update DataContext, which keeps the instance set
        /// in the constructor.
        /// </summary>
        public GuestControlSystemBySelvoRaViewModel _vm;

        public GuestControlSystemBySelvoRa(string url,string database)
        {
            InitializeComponent();
            _vm = new GuestControlSystemBySelvoRaViewModel(url, database);
            this.DataContext = _vm;
        }
    }
}
