/*
 * Gives AccountsOrderVM a single static log4net logger that every instance shares.
 */
using MELREVIO.Shared.BaseModel;
using MELREVIO.CommonWindows;
using System.Timers;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Food;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Print.RealPrint;
using GalaSoft.MvvmLight.Command;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Dining;
using MELREVIO.MarketingManagement.ViewModel;
using ALMERO.Common;
using MELREVIO.CommonBusiness;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// The logger name is a fixed string, so log output keeps this name even if the class is
        /// renamed.
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger("AccountsOrderVM");
    }
}
