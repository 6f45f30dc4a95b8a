/*
 * Dialog for abandoning breakfast vouchers by hand. On opening it asks the service how many
 * vouchers of the same order and valid date are still usable, shows that count with the room and
 * date, and disables Save when the count is 0. Save validates the entered quantity against that
 * count, writes the quantity and remark onto the voucher and sends it to the service. DialogResult
 * is set to true only when the service reports success.
 */
using System;
using System.Linq;
using System.Windows;
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;

namespace CheckIn.ChildWindow
{


    public partial class Remark2BfAbandon : RadWindow
    {
        private TUBreakfastVoucher _tubf;
        private int ResidueCount;
        public Remark2BfAbandon(TUBreakfastVoucher tubf)
        {
            InitializeComponent();
            this._tubf = tubf;
            // GetCanUseCount must run before the Save button check below, because it is what sets
            // ResidueCount.
            this.allnum_txt.Text = GetCanUseCount(tubf).ToString();
            this.num_txt.Text = "1";
            this.roomno_txt.Text = tubf.RoomNo;
            this.date_txt.Text = tubf.Valid_date == null ? null : tubf.Valid_date.Value.ToString("yyyy/MM/dd");
            Owner = Application.Current.MainWindow;
            this.Btn_Save.IsEnabled = ResidueCount == 0 ? false : true;
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (_tubf == null)
            {
                ShowMsg("选中早餐券没有数据");
                return;
            }
            string num = this.num_txt.Text;
            int Num = 0;
            string remark = this.remark_txt.Text;
            if (string.IsNullOrEmpty(num))
            {
                ShowMsg("请输入废弃数量");
                return;
            }
            bool flag = false;
            // Convert.ToInt32 throws on text that is not a whole number or is outside int range,
            // and the catch turns that into the integer-input message. The zero and upper-bound
            // checks return before flag is read.
            try
            {
                Num = Convert.ToInt32(num);
                flag = true;
                if (Num <= 0)
                {
                    ShowMsg("废弃数量需大于0");
                    return;
                }
                if (Num > ResidueCount)
                {
                    ShowMsg("废弃数量需小于等于可用数量");
                    return;
                }

            }
            catch
            {
                flag = false;
            }
            if (!flag)
            {
                ShowMsg("废弃数量请输入整数");
                return;
            }
            // The window closes whether or not the save succeeded; a failure has already shown its
            // own message.
            if (AbandonBreakfast(Num, remark))
            {
                this.DialogResult = true;
            }
            Close();
        }
        private bool AbandonBreakfast(int num, string remark)
        {
            // The voucher passed in is changed in place, so the caller's object carries the new
            // quantity and remark after the call.
            _tubf.Num = num;
            _tubf.Remark = remark;
            bool flag = ServiceConnect.UserConnect.SaveAbandonedBreakfastByHand(_tubf);
            if (!flag)
            {
                ShowMsg("废弃失败");
            }
            return flag;
        }
        private void ShowMsg(string msg)
        {
            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = msg });
        }

        private int GetCanUseCount(TUBreakfastVoucher item)
        {
            var list = ServiceConnect.UserConnect.SearchBreakfastVoucher(new TUBreakfastVoucher()
            {
                OrderNo = item.OrderNo,
                Valid_date2 = item.Valid_date,
                Type = 1
            });
            // When the search returns nothing, ResidueCount keeps its current value, which is 0 on
            // the constructor's call.
            if (list != null && list.Any())
            {
                int? recycleCount = 0;
                int? ffangCount = 0;
                int? feiqiCount = 0;
                list.ToList().Where(p => p.State == Constants.HSHOU).ToList().ForEach(x =>
                {
                    recycleCount = recycleCount + x.Num;
                });
                list.ToList().Where(p => p.State == Constants.FFANG).ToList().ForEach(x =>
                {
                    ffangCount = ffangCount + x.Num;
                });
                list.ToList().Where(p => p.State == Constants.FEIQI).ToList().ForEach(x =>
                {
                    feiqiCount = feiqiCount + x.Num;
                });
                // The usable count is the Num total in state Constants.FFANG minus the totals in
                // Constants.HSHOU and Constants.FEIQI; for example, 5, 1 and 2 give 2.
                ResidueCount = (ffangCount.Value - recycleCount.Value) - feiqiCount.Value;
            }
            return ResidueCount;
        }
    }
}
