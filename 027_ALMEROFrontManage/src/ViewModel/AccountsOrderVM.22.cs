using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.BaseUI;
using MELREVIO.Shared.Common;
using MELREVIO.Shared.ExtendMethond;
using MELREVIO.Shared.StaticResource;
using MELREVIO.Shared.VerificationSecurity;
using MELREVIO.CommonWindows;
using System.Timers;
using ALMERO.Services.Interfaces;
using MELREVIO.Server.Models.Hotel;
using ALMERO.Common.Modules.MessageBus;
using MELREVIO.Server.Models.Enums;
using ALMERO.Common.Modules.EventBusNews.Dining.Models;
using ALMERO.Common.Modules.EventBusNews.Dining.Models.Enums;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Food;
using System.Windows;
using MELREVIO.Shared.Filter;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Common;
using MELREVIO.Server.NewModel.Dining;
using ALMERO.SvcModel.Print.RealPrint;
using GalaSoft.MvvmLight.Command;
using ALMERO.SvcModel.PageSplit;
using ALMERO.FrontManage.View.Food.EditOrder;
using ALMERO.SvcModel.Dining;
using ALMERO.Common.Message;
using ALMERO.FrontManage.View.Food.TableOrder;
using ALMERO.SvcModel.Food.Print;
using MELREVIO.MarketingManagement.Server;
using MELREVIO.MarketingManagement.ViewModel;
using ALMERO.FrontManage.View.Food.ShowOrder.ShowOrderSmall;
using MELREVIO.Controls.IdentityFaceTipDialog;
using ALMERO.Common;
using ALMERO.Common.PrintUtil.Wechat;
using ALMERO.Common.PrintUtil.Wechat.Modle;
using ALMERO.FrontPrint.Service;
using ALMERO.SvcModel.StaticResource;
using MELREVIO.Shared.Enum;
using MELREVIO.Shared.Message;
using MELREVIO.CommonBusiness;

namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// One named logger is shared by every instance and by both parts of this partial class.
        /// </summary>
        private static log4net.ILog logger = log4net.LogManager.GetLogger("AccountsOrderVM");
    }
}
