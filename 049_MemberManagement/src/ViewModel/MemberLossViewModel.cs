/*
 * Declares a view model that adds no members of its own; anything it offers comes from
 * BaseViewModel.
 */
using System.Windows;
using Common;
using Common.Command;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using Model.Member;
using Model.UserModels;
using Telerik.Windows.Controls.GridView;

namespace MemberManagement.ViewModel
{
    public class MemberLossViewModel : BaseViewModel
    {
    }
}
