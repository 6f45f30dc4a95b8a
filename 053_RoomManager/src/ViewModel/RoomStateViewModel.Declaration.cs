using Common.Utils;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.UserModels;
using RoomManager.Bussiness;
using RoomManager.View;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;

namespace RoomManager.ViewModel
{
    public partial class RoomStateViewModel : BaseViewModel, INotifyPropertyChanged
    {
    }
}
