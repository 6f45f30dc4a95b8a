using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Converter;
using ALMERO.FrontManage.ExtendControl;
using ALMERO.FrontManage.Local;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.View;
using ALMERO.FrontManageDAO;
using ALMERO.FrontPrint;
using ALMERO.Reports;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Business;
using ALMERO.SvcModel.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows;
using MELREVIO.Controls;
using MELREVIO.Controls.CustomControl;
using MELREVIO.Controls.CustomWindow;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.EventMessage;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System.IO.Ports;
using System.Windows;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using UserControl = System.Windows.Controls.UserControl;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        #region 声明定义
        /// <summary>
        /// Callback type with no arguments and no result, declared for use elsewhere in the
        /// checkout screens.
        /// </summary>
        public delegate void DoSomething();
        /// <summary>
        /// Handler shape matching a routed event, so order-dish handlers can be attached to WPF
        /// controls.
        /// </summary>
        public delegate void ControlOrderDishHandler(object sender, RoutedEventArgs e);

        /// <summary>
        /// 会员卡支付方式
        /// </summary>
        enum KCZFSF
        {
            /// <summary>
            /// Declaration order fixes the numeric values, with 无 at 0 and counting up, so
            /// reordering or inserting changes any value stored or compared as a number.
            /// </summary>
            无,
            现金,
            银行卡,
            微信,
            支付宝,
            会员卡,
            挂账,
            挂房帐,
            其他
        }
        #endregion
    }
}
