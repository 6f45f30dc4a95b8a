/*
 * Shows an explanation dialog: type 1 sets the minimum-spend top-up text and type 2 sets the
 * group-meal difference text as the title, any other type leaves the title as it is, and content
 * always fills lblContent.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.User;
using MELREVIO.CommonBusiness;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// 提示信息：[type：1 补低消  2：团餐补差]
    /// </summary>
    public partial class TipsCommon : MetroWindow
    {
       
        public TipsCommon(string content,int type)
        {
            this.InitializeComponent();

            if (type == 1)
            {
                lblTitle.Content = "补低消：指您的消费金额未达到餐厅最低消费标准，收取的差额费用.";
            }
            else if (type == 2)
            {
                lblTitle.Content = "团餐补差：指您的菜品消费与该团餐协议价格，产生的优惠或补差金额.";
            }
            lblContent.Content = content;           
        }

        /// <summary>
        /// Closes the dialog; it returns no result.
        /// </summary>
        private void Cloce_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
