/*
 * Opens the dish-selection window for a group menu and binds it to a new GroupMenuSeelctDishVM.
 * The view model is built either from an order's dish list plus an optional dish being changed, or
 * from an earlier SelectDishInfoModel. Both constructors listen for string messages on the default
 * Messenger, so the view model can bring this window to the front or close it. Cancel empties the
 * selection and clears IsSuccess before closing.
 */
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MahApps.Metro.Controls;
using st = System.Threading;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using ALMERO.FrontManage.Model;
using MELREVIO.CommonWindows;
using ALMERO.Common;
using AutoMapper;
using MELREVIO.Shared;
using MELREVIO.Server.Models;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// GroupMenuSelectDishView.xaml 的交互逻辑
    /// </summary>
    public partial class GroupMenuSelectDishView : MetroWindow
    {
        public GroupMenuSeelctDishVM vm;
        public GroupMenuSelectDishView(DishModel dish, ObservableCollection<YUOrderDishes> orderDishesList, int changeDishFlag = 0, YUOrderDishes changeDish = null)
        {
            InitializeComponent();

            vm = new GroupMenuSeelctDishVM(dish, orderDishesList, changeDishFlag, changeDish);
            this.DataContext = vm;

            // Messages are matched by exact string, and any other string sent to this recipient is
            // ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "GroupMenuSelectDishSetActivate") this.Activate();
                else if (msg == "GroupMenuSelectDishClose") this.Close();
            });
        }
        public GroupMenuSelectDishView(DishModel dish,int changeDishFlag = 0, SelectDishInfoModel selecteDishInfo = null)
        {
            InitializeComponent();

            vm = new GroupMenuSeelctDishVM(dish, changeDishFlag, selecteDishInfo);
            this.DataContext = vm;

            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "GroupMenuSelectDishSetActivate") this.Activate();
                else if (msg == "GroupMenuSelectDishClose") this.Close();
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            //请空点菜框数据
            vm.AllSelectedDishList.Clear();
            // The list is cleared and IsSuccess set to false before Close, so anything reading vm
            // after the window shuts sees an empty, unsuccessful selection.
            vm.IsSuccess = false;
            this.Close();
        }
    }
}
