/*
 * Promotion window for one member: the constructor builds a MemberPromotionVM from the member and
 * the rule list and stores it in the ViewModel dependency property. That property's change
 * callback copies the view model into DataContext. The window closes itself when any sender
 * broadcasts the string CloseMemberPromotion on the default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.MemberManagement.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// MemberPromotionView.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPromotionView
    {

        /// <summary>
        /// The callback fires whenever ViewModel changes, so DataContext follows it without a
        /// separate assignment.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(MemberPromotionVM), typeof(MemberPromotionView), new PropertyMetadata(null, (d, e) =>
        {
            (d as MemberPromotionView).DataContext = (d as MemberPromotionView).ViewModel;
        }));
        public MemberPromotionVM ViewModel
        {
            get
            {
                return (MemberPromotionVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        public MemberPromotionView(ALMERO.SvcModel.Member.MemberModel member, List<ALMERO.SvcModel.Member.MPromotionrule> tmrule)
        {
            InitializeComponent();


            // Registration comes before the view model is built, so a close message sent from its
            // constructor is still received.
            Messenger.Default.Register<string>(this, paraSring =>
            {
                if (paraSring == "CloseMemberPromotion")
                {
                    this.Close();
                }
            });
            this.ViewModel = new MemberPromotionVM(member, tmrule);
        }
    }
}
