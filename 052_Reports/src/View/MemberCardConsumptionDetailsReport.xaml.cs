/*
 * Shows a member card payment detail report. The constructor sets the hotel and site codes and
 * fills the member type and salesman combos, each starting with a "全部" entry. It then displays the
 * report through CommReport, which calls crp_OnLoadData for each dataset. The filter handlers only
 * update the shared `PAR`; a query runs again only when the report is redisplayed, and it uses a
 * fixed business type. The header dataset is `PAR` itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using Common;
using MELREVIO.Shared.Common;

namespace Reports.View
{

    public partial class MemberCardConsumptionDetailsReport : UserControl
    {
        #region 声明变量
        private string hotelName = string.Empty;

        CommReport crp = new CommReport();
        //报表路径
        private string reportPath = @"Reports\AR\MemberCardConsumptionDetailsRpt.rdlx";


        TUMember tuMember;

        /// <summary>
        /// The default range runs from yesterday at midnight to 23:59:59 today; on the 15th it
        /// covers the 14th 00:00:00 to the 15th 23:59:59.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar
        {
            StartTime = DateTime.Now.Date.AddDays(-1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1),
        };


        #endregion


        public MemberCardConsumptionDetailsReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // The site code mirrors the hotel code for every query.
            PAR.SiteCode = PAR.HotelCode;

            crp.OnLoadData += crp_OnLoadData;
            // First() throws if the search returns no hotel.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            InitMemberType();

            // 初始化销售员
            var users = ServiceConnect.WareHouseConnect.SearchHUser(new THUser()
            {
                HotelCode = User.GetHotel().HotelCode
            });
            // Only users whose Salesman value equals the Salesman enum value are listed.
            var arrysSalesman = users.Where(p => p.Salesman == (int)UserTypeInHotel.Salesman);
            // The "全部" item has a null Value and sits at index 0, meaning no salesman filter.
            rcb_salesman.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = null });
            foreach (var us in arrysSalesman)
            {
                rcb_salesman.Items.Add(new ComboBoxItem() { Text = us.Name, Value = us.UserId });
            }
            rcb_salesman.SelectedIndex = 0;

            //报表加载方法
            crp.DisplayReport(ReportViewer, reportPath, hotelName);


        }

        private void InitMemberType()
        {
            #region 会员类型
            // Clearing first keeps repeated calls from duplicating items.
            this.MemberTypeList.Items.Clear();
            TUMemberType tHMember = new TUMemberType();
            tHMember.HotelCode = PAR.HotelCode;
            foreach (var t in ServiceConnect.UserConnect.SearchUMemberType(tHMember))
            {
                // Only types with a blank SystemDefault are offered.
                if (string.IsNullOrWhiteSpace(t.SystemDefault))
                {
                    ComboBoxItem cb = new ComboBoxItem { Text = t.TypeName.ToString(), Value = t.TypeCode, };
                    this.MemberTypeList.Items.Add(cb);
                }
            }
            // The "全部" entry is inserted after the loop at position 0, so it comes first however
            // many types were added.
            this.MemberTypeList.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = "全部" });
            MemberTypeList.SelectedIndex = 0;
            #endregion
        }



        //获取数据源
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // The names match the report definition; any unknown name gets null.
            switch (rds.DataSource)
            {
                case "DataSource1":
                    switch (rds.DataSet)
                    {
                        case "DataSet1":
                            return load_data();
                        case "DataSet2":
                            return GetDateData();
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        //传参区域（使用传入参数查询数据，数据在这里传回报表）
        private object load_data()
        {
            // The business type is overwritten on every load, whatever PAR held before.
            PAR.BusinessType = Constants.YYXM_JS_SK_HYK;
            return ServiceConnect.MemberConnect.SelectTuMembeCardRecord(PAR);
        }
        

        private object GetDateData()
        {
            // PAR itself is passed as the header row, so the report shows the current filter
            // values.
            List<ReportInPutPar> cfig = new List<ReportInPutPar>();
            cfig.Add(PAR);
            return cfig;
        }






        //查询按钮事件
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }


        //报表导出事件
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // The export uses this title.
            crp.ExprtOut("会员卡支付明细表", 0);
        }



        #region 报表用到相关方法


        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end snaps to 23:59:59 of the chosen day, so the whole day is included.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Whitespace-only input clears the card filter; otherwise the text is trimmed, so "
            // 123 " becomes "123".
            if (CardNo.Text.Trim().Length == 0)
            {
                PAR.MemberCard = null;
                return;
            }
            PAR.MemberCard = CardNo.Text.Trim();


        }


        private void MemberTypeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // The check uses the selected item's text, so an item whose display text is "全部" also
            // clears the filter.
            if (cbi.Text.Equals("全部"))
            {
                PAR.MemberType = null;
            }
            else
            {
                PAR.MemberType = cbi.Value.ToString();
            }

        }

        private void tb_salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem cbi = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            // The test uses the text, so the "全部" item, whose Value is null, clears the filter
            // before ToString is reached.
            if (cbi.Text.Equals("全部"))
            {
                PAR.SalesMan = null;
            }
            else
            {
                PAR.SalesMan = cbi.Value.ToString();
            }
        }


        //只显示超额付款
        private void Cb_memberpayment_Click(object sender, RoutedEventArgs e)
        {
            // Checked sets OverPayment to 1 and unchecked sets it to 0; the new value applies from
            // the next query.
            if (cb_memberpayment.IsChecked.Value)
            {
                PAR.OverPayment = 1;
            }
            else
            {
                PAR.OverPayment = 0;
            }
        }
        #endregion

    }
}
