/*
 * Dialog for picking a replacement dish, backed by an EasyMenuReplaceDishVM; one constructor also
 * passes the menu's original amount and the other omits it. Both register the same string-message
 * handler, so the view model can bring the window to the front with "EasyMenuReplaceSetActivate"
 * or close it with "EasyMenuReplaceDishClose". Typing in the search box asks the view model to
 * refresh.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.ObjectModel;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChildView
{
    //套餐替换菜品页面
    /// <summary>
    /// EasyMenuReplaceDish.xaml 的交互逻辑
    /// </summary>
    public partial class EasyMenuReplaceDish : MetroWindow
    {
        /// <summary>
        /// Public so that the opener can read the chosen replacement from the view model after the
        /// dialog closes.
        /// </summary>
        public EasyMenuReplaceDishVM vm;
        /// <summary>
        /// 套餐替换菜品
        /// </summary>
        /// <param name="listDish">替代菜品集合</param>
        /// <param name="menuAmount">套餐原价</param>
        /// <param name="dishName">替代的菜品名称</param>
        /// <param name="price">替代的菜品价钱</param>
        public EasyMenuReplaceDish(ObservableCollection<MenuDishDetailModel> listDish,decimal menuAmount,string dishName,int price)
        {
            InitializeComponent();
            vm = new EasyMenuReplaceDishVM(listDish,menuAmount,dishName,price);
            this.DataContext = vm;
            // Strings other than the two recognized ones are ignored; because every open instance
            // registers, a broadcast acts on all of them at once.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "EasyMenuReplaceSetActivate")
                    this.Activate();
                else if (msg == "EasyMenuReplaceDishClose")
                    this.Close();
            });
        }

        /// <summary>
        /// 非套餐替换菜品
        /// </summary>
        /// <param name="listDish">替代菜品集合</param>
        /// <param name="dishName">替代的菜品名称</param>
        /// <param name="price">替代的菜品价钱</param>
        public EasyMenuReplaceDish(ObservableCollection<MenuDishDetailModel> listDish, string dishName, int price)
        {
            InitializeComponent();
            vm = new EasyMenuReplaceDishVM(listDish, dishName, price);
            this.DataContext = vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "EasyMenuReplaceSetActivate")
                    this.Activate();
                else if (msg == "EasyMenuReplaceDishClose")
                    this.Close();
            });
        }

        /// <summary>
        /// Calls vm.Refresh on every text change; whatever filtering happens sits behind Refresh,
        /// not in this handler.
        /// </summary>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            vm.Refresh();
        }

    }

}
