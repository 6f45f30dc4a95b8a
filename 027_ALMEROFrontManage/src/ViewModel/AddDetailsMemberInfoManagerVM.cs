/*
 * Declares AddDetailsMemberInfoManagerVM as a view model deriving from BaseViewModel with no
 * fields, properties, commands or constructor of its own. Everything it offers to bindings comes
 * from the base class.
 */
using ALMERO.SvcModel.Dining;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Controls;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Food;
using ALMERO.FrontManage.View;
using MELREVIO.CommonWindows;
using System.Timers;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ChildView;
using MELREVIO.Shared.UserCommon;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Marketing;
using System.IO.Ports;

namespace ALMERO.FrontManage.ViewModel
{
    public class AddDetailsMemberInfoManagerVM : BaseViewModel
    {
    }
}
