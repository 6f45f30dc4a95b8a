/*
 * Code-behind for the SMS business settings view, with SmsBussinessVm as its DataContext. Each row
 * button is bound to a Templet. Its template code and the current user's hotel code are used to
 * look up the hotel's own record through SmsConnect.SearchSTemplet. The on/off button opens the
 * EditTemplate dialog first when no such record exists, then asks for confirmation and calls Open
 * or Close depending on IsSend. The edit button and both selection handlers end by calling Fifter.
 */
using MELREVIO.Server.Models.Sms;
using SmsManage.Model;
using SmsManage.ServiceConnect;
using SmsManage.View;
using SmsManage.ViewModel;
using System.Linq;
using System.Windows.Controls;
using MELREVIO.Controls.CustomControls;

namespace SmsManage.View
{
    /// <summary>
    /// SmsBussinessSet.xaml 的交互逻辑
    /// </summary>
    public partial class SmsBussinessSet
    {
        /// <summary>
        /// Set in the constructor; the on/off handler also re-reads it from DataContext, while the
        /// other handlers use it as stored.
        /// </summary>
        private SmsBussinessVm _smsBussinessVm;
        /// <summary>
        /// 集团编码
        /// </summary>
        private string hotelcode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
        /// <summary>
        /// The hotelcode field initializer has already run when this body starts, so the code is
        /// taken from the stock user at construction.
        /// </summary>
        public SmsBussinessSet()
        {
            InitializeComponent();
            _smsBussinessVm = new SmsBussinessVm();
            this.DataContext = _smsBussinessVm;
        }

        /// <summary>
        /// 开启/关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBase_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as Templet;
            if (model == null) return;

            _smsBussinessVm = this.DataContext as SmsBussinessVm;
            if (_smsBussinessVm == null) return;

            // An empty result means the hotel has no record of its own for this template code yet.
            var tmpEntryTsTemplets = SmsConnect.SearchSTemplet(new TSTemplet { TempletCode = model.TsTemplet.TempletCode, HotelCode = hotelcode });//查询该信息是否编辑过
            // Without a record, the user must save one in the editor first; the search is repeated
            // after the dialog closes. If the dialog is cancelled, the list stays empty, the block
            // below is skipped and nothing is switched.
            if (!tmpEntryTsTemplets.Any())
            {
                var window = new EditTemplate(model.TsTemplet);
                window.ShowDialog();
                _smsBussinessVm.Fifter();
                tmpEntryTsTemplets = SmsConnect.SearchSTemplet(new TSTemplet { TempletCode = model.TsTemplet.TempletCode, HotelCode = hotelcode });
            }

            if (tmpEntryTsTemplets.Count > 0)
            {
                //赋值
                _smsBussinessVm.SelectTsTemplet.TsTemplet = tmpEntryTsTemplets[0];
                // IsSend 0 leads to the open branch; any other value, such as 1, leads to the
                // close branch.
                if (_smsBussinessVm.SelectTsTemplet.TsTemplet.IsSend == 0)
                {
                    var result = UMessageBox.Show(SmsConstants.TOOLTIPTITLE, SmsConstants.SMSOPEN);
                    // A false or null answer returns before Fifter, so a declined toggle does not
                    // refresh.
                    if (result != true) return;
                    _smsBussinessVm.Open(_smsBussinessVm.SelectTsTemplet);
                }
                else
                {
                    var result = UMessageBox.Show(SmsConstants.TOOLTIPTITLE, SmsConstants.SMSCLOSE);
                    if (result != true) return;
                    _smsBussinessVm.Close(_smsBussinessVm.SelectTsTemplet);
                }
                _smsBussinessVm.Fifter();
            }
        }
        /// <summary>
        /// 编辑按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            var model = button.DataContext as Templet;
            if (model == null) return;
            if (_smsBussinessVm == null) return;
            // When several records match, only the first is edited, and it also becomes
            // SelectTsTemplet.TsTemplet.
            var tmpEntryTsTemplets = SmsConnect.SearchSTemplet(new TSTemplet { TempletCode = model.TsTemplet.TempletCode, HotelCode = hotelcode });
            if (tmpEntryTsTemplets.Any())
            {
                _smsBussinessVm.SelectTsTemplet.TsTemplet = tmpEntryTsTemplets[0];
                var window = new EditTemplate(_smsBussinessVm.SelectTsTemplet.TsTemplet);
                window.ShowDialog();
                _smsBussinessVm.Fifter();
            }
            else
            {
                // Without a hotel record, the dialog works on the row's own shared template
                // object.
                var window = new EditTemplate(model.TsTemplet);
                window.ShowDialog();
                _smsBussinessVm.Fifter();
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _smsBussinessVm.Fifter();
        }

        private void Enable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _smsBussinessVm.Fifter();
        }
    }
}
