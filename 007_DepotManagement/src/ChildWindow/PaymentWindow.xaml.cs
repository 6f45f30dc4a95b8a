/*
 * Payment dialog that uses a PaymentViewModel as its data context and closes when the plain string
 * "Close" is broadcast through the MVVM Light messenger, which closes every open instance at once.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Model;
using Common;
using MELREVIO.Server.Models;
using Common.Event;
using MELREVIO.Controls;
using GalaSoft.MvvmLight.Messaging;
using DepotManagement.ViewModels;

namespace DepotManagement.ChildWindow
{
    public partial class PaymentWindow : RadWindow
    {
        public PaymentWindow()
        {
            InitializeComponent();
            this.DataContext = new PaymentViewModel();
            Messenger.Default.Register<string>(this, cmdSring=> 
            {
                if (cmdSring == "Close")
                {
                    Close();
                }
            });

        }
    }
}
