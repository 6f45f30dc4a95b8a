// 补写：首次提交缺少付款登记窗口 PaymentRegisterView，按调用方（PayablesStatisticsManagementModel.PayFunc：
// new ChildWindow.PaymentRegisterView(model.PayablesCode)；PaymentRegistrationManagementModel.AddFunc：new PaymentRegisterView(null)）
// 与其视图模型 PaymentRegisterModel(Window hostWindow, string payablesCode) 写出。
using MahApps.Metro.Controls;
using ALMERO.StockManage.ViewModel;

namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 付款登记
    /// </summary>
    public partial class PaymentRegisterView : MetroWindow
    {
        public PaymentRegisterView(string payablesCode)
        {
            InitializeComponent();
            this.DataContext = new PaymentRegisterModel(this, payablesCode);
        }
    }
}
