/*
 * Code-behind for the data initialization view. It binds an Ls_DataInitVM and handles the
 * one-click init button. The handler shows a wait cursor and calls BackUp first. It runs the
 * initialization only when that call returns false, choosing the init type from the view model's
 * IsMember and IsUnit flags. Progress and result text go to the view model's Msg.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common.CommonView;
using Common.CommonViewModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using LinkManagement.ViewModel;
using Telerik.Windows.Controls;

namespace LinkManagement.View
{
    /// <summary>
    /// 数据初始化
    /// </summary>
    public partial class LS_DataInit : UserControl
    {
        Ls_DataInitVM _VM;
        public LS_DataInit()
        {
            InitializeComponent();
            _VM=new Ls_DataInitVM();
            DataContext = _VM;
        }
        /// <summary>
        /// 一键初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            // Initialization runs only when BackUp returns false; otherwise Msg is left unchanged
            // and only the cursor is restored.
            if (!ServiceConnect.HotelConnect.BackUp())
            {
                _VM.Msg = "正在初始化。。。。。。";
                // Both flags give Type 4, unit only gives 3, and member only gives 2; with neither
                // flag set, no init call is made.
                if (_VM.IsMember && _VM.IsUnit)
                {
                    //会员资料和往来单初始化
                    ServiceConnect.HotelConnect.MenberAndUnitInit(new HzDataInitModel
                    {
                        Type = 4
                    });
                }
                else if (_VM.IsUnit)
                {
                    //往来单位
                    ServiceConnect.HotelConnect.MenberAndUnitInit(new HzDataInitModel
                    {
                        Type = 3
                    });
                }
                else if (_VM.IsMember)
                {
                    ServiceConnect.HotelConnect.MenberAndUnitInit(new HzDataInitModel
                    {
                        Type = 2
                    });
                }
                // Set after the if chain even when neither flag was set and nothing was
                // initialized.
                _VM.Msg = "初始化成功！";
            }
            Cursor = Cursors.Arrow;
        }
    }


    

   
}
