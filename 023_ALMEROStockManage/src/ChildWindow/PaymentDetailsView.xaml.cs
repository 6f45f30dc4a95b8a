/*
 * Window for one document number. The constructor builds a PaymentDetailsModel from the number and
 * assigns it to the ViewModel dependency property, whose change callback copies the new value into
 * DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.StockManage.ViewModel;
using MahApps.Metro.Controls;
namespace ALMERO.StockManage.ChildWindow
{
    /// <summary>
    /// 无溯源入库单查看界面
    /// </summary>
    public partial class PaymentDetailsView : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="itemDocumentNo">单号</param>
        public PaymentDetailsView(string itemDocumentNo)
        {
            InitializeComponent();
            // This assignment fires the property-changed callback, which is what sets DataContext;
            // there is no separate DataContext assignment.
            this.ViewModel = new PaymentDetailsModel(itemDocumentNo);
        }

        /// <summary>
        /// 设定当前窗体的数据
        /// </summary>
        public PaymentDetailsModel ViewModel
        {
            // Setting null or a different model later replaces DataContext the same way; setting
            // the same instance again does not run the callback.
            get { return (PaymentDetailsModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// 当前窗体的数据属性
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
          "ViewModel",
          typeof(PaymentDetailsModel),
          typeof(PaymentDetailsView),
          new PropertyMetadata(null, (o, args) =>
          {
              ((PaymentDetailsView)o).DataContext = args.NewValue;
          }));
    }
}
