/*
 * A dialog for entering a temporary dish, either in mode 0 with an order dish and AccountsOrderVM,
 * or in mode 1 for a reservation dish. Save checks the name, quantity, price and stock in that
 * order, stopping at the first failure with a warning and reactivating the window. Once all pass
 * it calls SetTempDish and sets flag to true before closing; Cancel leaves flag false.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// TempDishView.xaml 的交互逻辑
    /// </summary>
    public partial class TempDishView : MetroWindow
    {
         private TempDishViewVM _vm;

         public TempDishViewVM Vm
         {
             get { return _vm; }
             set { _vm = value; }
         }

         /// <summary>
         /// 临时菜
         /// </summary>
         public bool flag { set; get; }

         /// <summary>
         /// 临时菜页面
         /// </summary>
         /// <param name="dishItem"></param>
         /// <param name="accountsOrderVM">用于在原VM里设置临时菜关联的类别编码</param>
         public TempDishView(YUOrderDishes dishItem, AccountsOrderVM accountsOrderVM)
         {
             this.InitializeComponent();

             // Mode 0 here; the whole-number quantity rule in Save is tied to _vm.OrderType being
             // 1.
             _vm = new TempDishViewVM(dishItem, 0, accountsOrderVM);

             this.DataContext = _vm;
             this.flag = false;
         }

         /// <summary>
         /// 开台预点菜时添加临时菜
         /// </summary>
         /// <param name="rserveTempDish"></param>
         public TempDishView(SelectDishInfoModel rserveTempDish)
         {
             this.InitializeComponent();

             _vm = new TempDishViewVM(rserveTempDish, 1);

             this.DataContext = _vm;
             this.flag = false;
         }

         private void CancelClick(object sender, RoutedEventArgs e)
         {
             this.Close();
             this.flag = false;
         }

         private void Save_Click(object sender, RoutedEventArgs e)
         {
             if (string.IsNullOrEmpty(txtTempDishName.Text.Trim()))
             {
                 NotificationShow.ShowWarningBox("临时菜名称不能为空!");
                 // Activate brings this dialog back to the front after the warning box so the user
                 // can correct the field.
                 this.Activate();
                 return; 
             }
             
             decimal amount = 0m;
             // Text that does not parse leaves zero, so it fails the greater-than-zero check the
             // same way as typing 0; "1.5" passes, "-2" and "abc" fail. A reservation dish (mode 1)
             // holds a whole count, so there "1.5" fails too.
             decimal.TryParse(txtAmount.Text.Trim(),out amount);
             if (amount <= 0m || (_vm.OrderType == 1 && amount != decimal.Truncate(amount)))
             {
                 NotificationShow.ShowWarningBox("请正确输入菜品数量！");
                 this.Activate();
                 return;
             }

             decimal price = 0m;
             // As with the quantity, text that does not parse leaves price at zero and is
             // rejected; any positive value, fractional or not, passes.
             decimal.TryParse(txtPrice.Text.Trim(), out price);
             if (price <= 0m)
             {
                 NotificationShow.ShowWarningBox("请正确输入菜品单价！");
                 this.Activate();
                 return;
             }

             // IsSellOut returning false means there is not enough stock; only true lets the dish
             // be saved.
             if (!_vm.IsSellOut())
             {
                 NotificationShow.ShowWarningBox("该菜品库存不足");
                 this.Activate();
                 return;
             }
             else
             {

                 _vm.SetTempDish();

                 flag = true;
                 this.Close();
                
             }
         }

    }
}
