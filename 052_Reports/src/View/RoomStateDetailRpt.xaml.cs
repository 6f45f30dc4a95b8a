/*
 * A user control that shows the room-state detail report, filtered by one room state and one room
 * type. The constructor attaches OnLocateDataSource to crp.OnLoadData. It then runs init, which
 * fills both combo boxes, selects their first entries and displays the report. The query button
 * copies the chosen values into roomstates and roomtypes and redisplays. Those fields are the
 * state shared with load_data, so they must be set before DisplayReport. When the report asks for
 * a dataset, OnLocateDataSource returns either the filtered room rows from the room service or a
 * one-row date range built from PAR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using System.Data;
using Common;
using MELREVIO.Server.NewModel.Common;


namespace Reports.View
{
    public partial class RoomStateDetailRpt : UserControl
    {
        /// <summary>
        /// 统一打印入口
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// 报表路径
        /// </summary>
        private string reportPath = @"Reports\AR\RoomStateDetailRpt.rdlx";
        /// <summary>
        /// 酒店名称
        /// </summary>
        private string hotelName = string.Empty;
        /// <summary>
        /// 查询开始时间
        /// </summary>
        private DateTime? begintime;
        /// <summary>
        /// 查询结束时间
        /// </summary>
        private DateTime? endtime;
        /// <summary>
        /// 房态
        /// </summary>
        private string roomstates = string.Empty;
        /// <summary>
        /// 房间类型
        /// </summary>
        private string roomtypes=string.Empty;
        /// <summary>
        /// The range starts on day 1 of the current month at midnight and ends at construction
        /// time. For example, at 10:30 on the 15th it spans from the 1st at 00:00 to the 15th at
        /// 10:30. Nothing in this class changes PAR afterwards.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now
        };
        
        
        
        public RoomStateDetailRpt()
        {
            // InitializeComponent creates roomstate, roomsType and ReportViewer, so it must run
            // before init touches them. The OnLoadData handler is attached before the first
            // DisplayReport, so that display can pull its datasets.
            InitializeComponent();
            //统一打印数据层加载入口
            crp.OnLoadData += OnLocateDataSource;
            //初始化控件
           
            init();
            //显示报表
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
       
        /// <summary>
        /// 导出事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("房态明细表");
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The selections are copied into fields because load_data reads roomstates and
            // roomtypes, not the combo boxes. Picking 全部 stores an empty string.
            ComboBoxItem itemstates = (ComboBoxItem)roomstate.SelectedValue;
            roomstates = itemstates.Value.ToString();
            ComboBoxItem itemrommtype = (ComboBoxItem)roomsType.SelectedValue;
            roomtypes = itemrommtype.Value.ToString();           
            // The hotel name is looked up again on every query. First throws
            // InvalidOperationException if the service returns no hotel for ReportHotelCode.
            hotelName = (ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            })).First<THHotel>().Name;
            // Redisplaying makes the report request its datasets again, and they now use the
            // filters stored above.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }     
       
        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            //房态
            GetRoomStates();
            //房间类型
            GetRoomType();
            
            //获取酒店名称
            hotelName = (ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            })).First<THHotel>().Name;

            //自定义查询条件
            roomsType.SelectedIndex = 0;
            // Index 0 is the 全部 entry inserted first by GetRoomStates and GetRoomType, so the
            // initial filters are both empty strings.
            roomstate.SelectedIndex = 0;
            ComboBoxItem itemstates = (ComboBoxItem)roomstate.SelectedValue;
            roomstates = itemstates.Value.ToString();
            ComboBoxItem itemrommtype = (ComboBoxItem)roomsType.SelectedValue;
            roomtypes = itemrommtype.Value.ToString();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        /// <summary>
        /// 获取房态集合
        /// </summary>
        private void GetRoomStates()
        {
            // The empty-valued entry goes at index 0, ahead of the fixed state codes added below
            // in the order cbi, cbj, cbk, cbl, cbm, cbp.
            this.roomstate.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = string.Empty });
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Text = "住人净";
            cbi.Value = "OC";
            ComboBoxItem cbj = new ComboBoxItem();
            cbj.Text = "住人脏";
            cbj.Value = "OD";
            ComboBoxItem cbk = new ComboBoxItem();
            cbk.Text = "维修";
            cbk.Value = "OO";
            ComboBoxItem cbl = new ComboBoxItem();
            cbl.Text = "空净";
            cbl.Value = "VC";
            ComboBoxItem cbm = new ComboBoxItem();
            cbm.Text = "空脏";
            cbm.Value = "VD";
           
            ComboBoxItem cbp = new ComboBoxItem();
            cbp.Text = "预订";
            cbp.Value = "YD";
            this.roomstate.Items.Add(cbi);
            this.roomstate.Items.Add(cbj);
            this.roomstate.Items.Add(cbk);
            this.roomstate.Items.Add(cbl);
            this.roomstate.Items.Add(cbm);
           
            this.roomstate.Items.Add(cbp);
        }
        /// <summary>
        /// 获取房间类型集合
        /// </summary>
        private void GetRoomType()
        {
            // Only room types with the report's hotel code are requested.
            TRRoomType[] trr = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType
            {
                 HotelCode = CommonEnums.ReportHotelCode
            });

            // Each room type becomes an item whose Text is its title and whose Value is its code.
            // The code is what load_data sends as Room_type.
            this.roomsType.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = string.Empty });
            foreach (TRRoomType t in trr)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Text = t.RoomTypeTitle;
                cbi.Value = t.RoomTypeCode;
                this.roomsType.Items.Add(cbi);
            }           
        }
        #region 报表数据层
        /// <summary>
        /// 加载数据源
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {           
            // The names must match the data source and dataset names used in the report
            // definition. DataSet1 gets the room rows, DataSet2 gets the date range, and any other
            // request gets null.
            if (rds.DataSource == "DataSource1"&&rds.DataSet=="DataSet1")
            {               
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }       
            return null;
        }

        private object load_data()
        {
           return ServiceConnect.RoomConnect.GetRoomStateDetail(new TRoomStateDetail {
              Hotel_Code = CommonEnums.ReportHotelCode,
              Roomstate = roomstates,
              Room_type = roomtypes
           });
        }
        /// <summary>
        /// 加载时间参数
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // DataSet2 is given a single row holding the start and end times. Both times were set
            // in the PAR initializer, so Value is present.
            List<ReportDateModel> md = new List<ReportDateModel>();
            ReportDateModel m = new ReportDateModel();
            m.StartTime = PAR.StartTime.Value;
            m.EndTime = PAR.EndTime.Value;
            md.Add(m);
            return md;
        }
        #endregion
        /// <summary>
        /// Inside this class, this nested type hides System.Windows.Controls.ComboBoxItem, so every
        /// ComboBoxItem here means this plain pair of Text and Value.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            /// <summary>
            /// A combo box showing plain objects uses ToString, so each item appears under its Text
            /// while Value holds the code.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
       
    }
}
