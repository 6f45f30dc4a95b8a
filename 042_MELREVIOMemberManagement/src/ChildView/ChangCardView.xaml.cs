/*
 * Change-card dialog: Init puts the member into a ChangCardVM that the constructor made the
 * DataContext, and saving asks that view model to apply the change. Only when it returns true is
 * the public _isRef flag set and the window closed. On false the dialog stays open, and cancel
 * closes with _isRef still false.
 */
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// ChangCardView.xaml 的交互逻辑
    /// </summary>
    public partial class ChangCardView
    {

        private ChangCardVM _VM;

        public bool _isRef;

        public ChangCardView()
        {
            InitializeComponent();

            _VM = new ChangCardVM();
            this.DataContext = _VM;
        }

        private void SaveButton(object sender, RoutedEventArgs e)
        {
            if (this._VM.UpdateChangedCard() == true)
            {
                this._isRef = true;
                this.Close();
            }
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void Init(ALMERO.SvcModel.Member.MemberModel member)
        {
            _VM.MemberItem = member;
        }
    }
}
