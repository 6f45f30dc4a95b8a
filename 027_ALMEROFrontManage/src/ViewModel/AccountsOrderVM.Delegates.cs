/*
 * Adds two delegate types to the partial AccountsOrderVM view model: one takes no arguments and
 * one has the (object, RoutedEventArgs) signature of a routed-event handler. Being nested, they
 * are named through AccountsOrderVM from outside the class.
 */
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.View;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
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
using MELREVIO.Shared.BaseModel;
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
        /// Any void method or lambda without parameters matches this delegate.
        /// </summary>
        public delegate void DoSomething();
        /// <summary>
        /// Its signature matches WPF click-style handlers, so such an existing handler can be
        /// passed directly.
        /// </summary>
        public delegate void ControlOrderDishHandler(object sender, RoutedEventArgs e);

        #endregion
    }
}
