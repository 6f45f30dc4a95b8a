/*
 * Hosts the points adjustment window for a list of members. The constructor builds an
 * AddOrMinusPointsVM from the passed list and binds it as DataContext. A string message of "Close"
 * on MvvmLight's default Messenger closes the window.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.Helper;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using ALMERO.SvcModel.Member;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// AddOrMinusPointsView.xaml 的交互逻辑
    /// </summary>
    public partial class AddOrMinusPointsView : MetroWindow
    {

        AddOrMinusPointsVM _VM;

        public AddOrMinusPointsView(List<MemberModel> selectMember)
        {
            InitializeComponent();
            this._VM = new AddOrMinusPointsVM(selectMember);
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "Close")
                {
                    this.Close();
                }
            });
        }
    }
}
