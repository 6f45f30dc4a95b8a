/*
 * Hosts the points-rule dialog. Each constructor builds its view model, either empty or seeded
 * with an existing TMPointsActivities. It makes the main window the owner when one exists and
 * binds the view model as DataContext. It closes itself when the MvvmLight default messenger
 * delivers the exact string "CloseAddAndEditPointsRule"; any other string is ignored.
 */
using System.Windows;
using MELREVIO.Server.Models.Member;
using MemberManagement.ViewModel;
using Telerik.Windows.Controls;
using TelPer = MemberManagement.Properties.Resources;
using GalaSoft.MvvmLight.Messaging;

namespace MemberManagement.ChildWindow
{
    public partial class AddAndEditPointsRule : RadWindow
    {
        private AddAndEditPointsRuleVM vm;
        public AddAndEditPointsRule()
        {
            InitializeComponent();
            vm = new AddAndEditPointsRuleVM();
            if (Application.Current.MainWindow != null) Owner = Application.Current.MainWindow;
            DataContext = vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAddAndEditPointsRule")
                    this.Close();
            });
        }

        public AddAndEditPointsRule(TMPointsActivities tmpa)
        {
            InitializeComponent();
            vm = new AddAndEditPointsRuleVM(tmpa);
            if (Application.Current.MainWindow != null) Owner = Application.Current.MainWindow;
            DataContext = vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseAddAndEditPointsRule")
                    this.Close();
            });
        }
    }
}
