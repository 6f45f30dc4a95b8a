/*
 * Dialog for adding or editing a dish category. It is owned by the main window and backed by
 * AddDishTypeManageVM, which receives the edited category, the isAdd flag and the parent category
 * for new entries. The window has no save handler of its own. A "Close" message sets result to
 * true and closes it, while Cancel closes it with result left false.
 */
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddDishTypeManage : MetroWindow
    {
        ALMERO.SysConfig.ViewModel.AddDishTypeManageVM _vm;
        public bool result;
        /// <summary>
        /// 新增或修改菜品分类
        /// </summary>
        /// <param name="editDishType">修改时给的菜品大类实体</param>
        /// <param name="isAdd">是新增true</param>
        /// <param name="addDishType">新增时父类</param>
        public AddDishTypeManage(DishTypeModel editDishType, bool isAdd, DishTypeModel addDishType)
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;

            if (!isAdd)
            {
                Title = "修改菜品分类";
            }
            // The view model is created after the title is set and before it becomes the
            // DataContext.
            _vm = new ALMERO.SysConfig.ViewModel.AddDishTypeManageVM(editDishType, isAdd, addDishType);
            this.DataContext = _vm;

            // Only "Close" closes this dialog; it also sets result to true to signal a save.
            Messenger.Default.Register<string>(this, msg =>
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

        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MELREVIO.Controls.CustomControls.ComboxTreeCommom tree = (MELREVIO.Controls.CustomControls.ComboxTreeCommom)e.AddedItems[0];

        }
    }
}
