/*
 * Backs a screen that lists today's expected arrivals for the current hotel. The constructor fills
 * the room-type filter list and then runs a first search, so the view opens with the catch-all
 * room type and empty text filters. Search and export each build the same Hashtable from the hotel
 * code, room type, name, phone and room number, and query the user service with it. Clearing
 * resets only the filters. Check-in opens a dialog for the chosen order and then reloads the list.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.NewModel.User;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using System.Collections;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;

namespace RoomManager.ViewModel
{
    public class TodayArriveOrderViewModel : BaseViewModel
    {


        /// <summary>
        /// Init must run first: it sets RoomTypeConditon to the catch-all entry, and the first
        /// search then sends that entry's null RoomTypeCode.
        /// </summary>
        public TodayArriveOrderViewModel()
        {
            Init();
            SearchRersever();
        }

        private TRRoomType _roomTypeConditon = new TRRoomType();

        public TRRoomType RoomTypeConditon
        {
            get { return _roomTypeConditon; }
            set
            {
                _roomTypeConditon = value;
                this.RaisePropertyChanged(() => RoomTypeConditon);
            }
        }

        private ObservableCollection<TRRoomType> _roomTypeList = new ObservableCollection<TRRoomType>();

        public ObservableCollection<TRRoomType> RoomTypeList
        {
            get { return _roomTypeList; }
            set
            {
                _roomTypeList = value;
                this.RaisePropertyChanged(() => RoomTypeList);
            }
        }

        public void Init()
        {
            // An empty TRRoomType is passed as the condition. The catch-all entry is added before
            // the service results, so it sits at index 0. That is the entry First() returns here
            // and in ExecEmptyComm, even when the service returns no types.
            TRRoomType[] t = ServiceConnect.RoomConnect.SearchRRoomType(new TRRoomType());
            RoomTypeList.Add(new TRRoomType { RoomTypeCode = null, RoomTypeTitle = "全部" });
            foreach (TRRoomType item in t)
            {
                RoomTypeList.Add(item);
            }
            RoomTypeConditon = RoomTypeList.First();
        }
        private bool _IsShowMore = true;

        public bool IsShowMore
        {
            get { return _IsShowMore; }
            set
            {
                _IsShowMore = value;
                this.RaisePropertyChanged(() => IsShowMore);
            }
        }
        private string _IsRemark = "更多<<";

        public string IsRemark
        {
            get { return _IsRemark; }
            set
            {
                _IsRemark = value;
                this.RaisePropertyChanged(() => IsRemark);
            }
        }



        /// <summary>
        /// 手机
        /// </summary>
        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                _Mobile = value;
                this.RaisePropertyChanged(() => Mobile);
            }
        }

        /// <summary>
        /// 预订人
        /// </summary>
        private string _DestinePerson;
        public string DestinePerson
        {
            get { return _DestinePerson; }
            set
            {
                _DestinePerson = value;
                this.RaisePropertyChanged(() => DestinePerson);
            }
        }

        private string _Roomno;
        public string Roomno
        {
            get { return _Roomno; }
            set
            {
                _Roomno = value;
                this.RaisePropertyChanged(() => Roomno);
            }
        }



        /// <summary>
        /// 预订明细列表
        /// </summary>
        private ObservableCollection<TodayArriveOrder> _RerseverOrderList;
        public ObservableCollection<TodayArriveOrder> RerseverOrderList
        {
            get { return _RerseverOrderList ?? (_RerseverOrderList = new ObservableCollection<TodayArriveOrder>()); }
            set
            {
                _RerseverOrderList = value;
                this.RaisePropertyChanged(() => RerseverOrderList);
            }
        }


        #region 数据源

        public void SearchRersever()
        {
            // Clear empties the collection that is currently bound, so the view blanks before the
            // call. The service result then replaces the whole collection, and the setter raises
            // the change notification. Null filters, such as the catch-all room type or empty text
            // fields, go into the Hashtable as null values.
            RerseverOrderList.Clear();
            Hashtable con = new Hashtable();
            con.Add("HotelCode", Common.User.GetHotel().HotelCode);
            con.Add("RoomTypeCode", RoomTypeConditon.RoomTypeCode);
            con.Add("Name", DestinePerson);
            con.Add("Tel", Mobile);
            con.Add("RoomNo", Roomno);
            RerseverOrderList = ServiceConnect.UserConnect.SelectTodayArrive(con);
        }
        #endregion

        #region 清空按钮

        public DelegateCommand EmptyCommand
        {
            // Each read of this property builds a new command. Its CanExecute always returns true,
            // so the button is never disabled.
            get { return new DelegateCommand(ExecEmptyComm, CanExecEmptyComm); }
        }

        void ExecEmptyComm()
        {
            // Only the filters are reset here; RerseverOrderList keeps its rows until
            // SearchCommand runs.
            Mobile = null;
            DestinePerson = null;
            Roomno = null;
            RoomTypeConditon = RoomTypeList.First();
        }
        bool CanExecEmptyComm()
        {
            return true;
        }
        #endregion

        #region 查询按钮

        public DelegateCommand SearchCommand
        {
            get { return new DelegateCommand(ExecSearchComm, CanExecSearchComm); }
        }

        void ExecSearchComm()
        {
            SearchRersever();
        }
        bool CanExecSearchComm()
        {
            return true;
        }
        #endregion


        #region 导出

        public DelegateCommand<object> ExportCommand
        {
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }
        bool CanExecExport(object o)
        {
            return true;
        }
        void ExecExport(object o)
        {
            ExportData();
        }
        /// <summary>
        /// Nothing is exported unless SetSavePath returns true. The rows come from a fresh query
        /// with the current filters, not from RerseverOrderList, so filters changed since the last
        /// search apply to the file.
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<TodayArriveOrder, List<TodayArriveOrder>> helper = new ExportToExcelByNPOI<TodayArriveOrder, List<TodayArriveOrder>>();
            if (helper.SetSavePath("今日预抵"))
            {
                helper.dataToExport = CreateExportDataSoure();
                helper.customExportData = CreateDic();
                helper.GenerateExcel(DataTransformFunc);
            }
        }
        /// <summary>
        /// The switch has only a default branch, so every column value is written unchanged.
        /// </summary>
        object DataTransformFunc(string name, object value)
        {
            object obj = null;
            switch (name)
            {
                default:
                    obj = value;
                    break;
            }
            return obj;
        }
        private Dictionary<string, string> CreateDic()
        {
            // Keys are field names and values are the column captions that are passed to the
            // helper as customExportData.
            var ModelName = new Dictionary<string, string>()
                    {
                        {"InTime","预抵时间"},
                        {"RoomNo" , "房号"},
                        {"RoomTypeTitle" , "房型"},
                        {"Name" , "姓名"},
                        {"Mobile" , "手机"},
                        {"KeepTime" , "保留时间"},
                        {"Price" , "首日房价"},
                        {"MarketName" , "客户"},
                        { "SalesMan" , "销售员"}
                    };
            return ModelName;
        }
        private List<TodayArriveOrder> CreateExportDataSoure()
        {
            Hashtable con = new Hashtable();
            con.Add("HotelCode", Common.User.GetHotel().HotelCode);
            con.Add("RoomTypeCode", RoomTypeConditon.RoomTypeCode);
            con.Add("Name", DestinePerson);
            con.Add("Tel", Mobile);
            con.Add("RoomNo", Roomno);
            // The empty list is replaced at once by the service result, and ToList turns that
            // result into the List type the helper is declared with.
            IEnumerable<TodayArriveOrder> res = new List<TodayArriveOrder>();
            res = ServiceConnect.UserConnect.SelectTodayArrive(con);
            return res.ToList();
        }
        #endregion

        #region CheckIn
        public DelegateCommand<object> CheckInCommand
        {
            get { return new DelegateCommand<object>(ExecCheckIn, CanExecCheckIn); }
        }
        bool CanExecCheckIn(object o)
        {
            return true;
        }
        void ExecCheckIn(object o)
        {
            // The command parameter must be a TodayArriveOrder. For any other object the as-cast
            // yields null, and reading MainOrderNo then throws. After ShowDialog returns, the list
            // is reloaded so that it shows any change made in the dialog.
            Telerik.Windows.Controls.RadWindow window = new DestineManagement.ChildWindow.CheckBookWindow((o as TodayArriveOrder).MainOrderNo);
            window.ShowDialog();
            SearchRersever();
        }
        #endregion
    }
}
