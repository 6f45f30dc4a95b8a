/*
 * Merchant signature settings view where the buttons on each row either switch a template's
 * sending on or off or open the template for editing. Both handlers take the row's Templet from
 * the clicked button's DataContext and look up the current hotel's own copy of that template
 * through the SMS service. They work on that copy when it exists and fall back to the row's
 * template when it does not. After a dialog or a state change they call Fifter on the view model
 * held in DataContext to refresh the list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ShowWindow;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Sms;
using Model.SmsModels;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// 商家签名设置界面
    /// </summary>
    public partial class SmsBussinessSet : UserControl
    {

        #region Var

        private SmsBussinessVm _smsBussinessVm;
        /// <summary>
        /// Hotel code of the signed-in user, read once when the control is created and used to
        /// scope every template lookup.
        /// </summary>
        private string hotelcode = ((THUser)User.GetUser()).HotelCode;

        #endregion 
        public SmsBussinessSet()
        {
            InitializeComponent();
            
            DataContext = new SmsBussinessVm();
        }


        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            var item = sender as RadButton;
            if (item == null)
            {
                return;
            }
            var data = item.DataContext as Templet;
            if (data == null)
            {
                return;
            }
            _smsBussinessVm = DataContext as SmsBussinessVm;
            if (_smsBussinessVm == null)
            {
                return;
            }

            // Looks up the template by its code for this hotel only; an empty result means the
            // hotel has not saved its own copy yet.
            ObservableCollection<TSTemplet> curentTemp = ServiceConnect.SmsConnect.SearchSTemplet(new TSTemplet()
                {
                    TempletCode = data.TsTemplet.TempletCode,
                    HotelCode = hotelcode
                });

            //如果商家没有更改过模板，则弹出模板编辑页面，让其保存，再调用
            if (curentTemp.Any(a => true) == false)
            {
                // The row's template opens in a modal dialog. After it closes, the list is
                // refreshed and the lookup is repeated, so the toggle below can act on a copy
                // saved from the dialog. If nothing was saved, the lookup stays empty and the
                // click ends with no change.
                var sms = data.TsTemplet;
                var edit = new EditTemplate(sms);
                edit.ShowDialog();

                _smsBussinessVm.Fifter();
                curentTemp = ServiceConnect.SmsConnect.SearchSTemplet(new TSTemplet()
                {
                    TempletCode = data.TsTemplet.TempletCode,
                    HotelCode = hotelcode
                });
            }

            if (curentTemp.Count>0)
            {
                _smsBussinessVm.SelectTsTemplet.TsTemplet = curentTemp[0];
                // An IsSend value of 0 is treated as off, so the user is asked to confirm opening;
                // any other value asks to confirm closing. A dialog result of null or false
                // cancels without a refresh.
                if (_smsBussinessVm.SelectTsTemplet.TsTemplet.IsSend == 0)
                {
                    var b = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SMSOPEN);
                    if (b == null || b == false)
                    {
                        return;
                    }
                    _smsBussinessVm.Open(_smsBussinessVm.SelectTsTemplet);

                }
                else
                {
                    var b = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.SMSCLOSE);
                    if (b == null || b == false)
                    {
                        return;
                    }

                    _smsBussinessVm.Close(_smsBussinessVm.SelectTsTemplet);

                }

                _smsBussinessVm.Fifter();
            }
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as RadButton;
            if (item == null)
            {
                return;
            }
            var data = item.DataContext as Templet;
            if (data == null)
            {
                return;
            }
            _smsBussinessVm = DataContext as SmsBussinessVm;
            if (_smsBussinessVm == null)
            {
                return;
            }
            ObservableCollection<TSTemplet> curentTemp = ServiceConnect.SmsConnect.SearchSTemplet(new TSTemplet()
            {
                TempletCode = data.TsTemplet.TempletCode,
                HotelCode = hotelcode
            });
            if (curentTemp.Any())
            {

                _smsBussinessVm.SelectTsTemplet.TsTemplet = curentTemp[0];
                var edit = new EditTemplate(_smsBussinessVm.SelectTsTemplet.TsTemplet);
                edit.ShowDialog();
                _smsBussinessVm.Fifter();
            }
            else
            {
                var sms = data.TsTemplet;
                var edit = new EditTemplate(sms);
                edit.ShowDialog();

                _smsBussinessVm.Fifter();
               
            }

        }
    }
}
