/*
 * Runs the dialog that adds or edits a cooking-method category. It uses AddDishCookTypeViewVM,
 * exposed publicly as vm and bound as DataContext. Unlike the area and cashier-shift dialogs, it
 * sets no Owner. result becomes true only when a "Close" message arrives, so Cancel leaves it
 * false for the caller.
 */
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;


namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddDishCookTypeView : MetroWindow
    {
        public bool result = false;
        public AddDishCookTypeViewVM vm;

        public AddDishCookTypeView(DishCookTypeModel dishCookTypeModel, bool isAdd)
        {
            this.InitializeComponent();
            if (!isAdd)
            {
                this.Title = "修改做法分类";
            }
            vm = new AddDishCookTypeViewVM(dishCookTypeModel, isAdd);
            this.DataContext = vm;
            // Only "Close" on the default messenger closes this window.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
