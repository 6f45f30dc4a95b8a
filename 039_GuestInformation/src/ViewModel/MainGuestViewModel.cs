/*
 * Backs the guest archive screen: it pages guest records from the user service by a spelling
 * search, wraps each one in a GuestModel, and lists them in GuestInfoObc. For a chosen guest it
 * can reload the record in place, clear its blacklist flag, load paged historic stays with room
 * numbers and rate names resolved, or export that history. A separate export writes the searched
 * guest list. Both exports go through ExportToExcel.ExcelPartial with a column map, a page-fetch
 * callback and a value transform. The current user's HotelCode chooses between the LS_ service
 * variants (when it is empty) and the hotel-scoped ones, and a global setting plus a role
 * permission control the storage-time columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services;
using Common.Command;
using System.Collections.ObjectModel;
using Model.UserModels;

using MELREVIO.Shared.Utils;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Controls;

using Common.Event;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Customization.FSDL.Imp;

namespace GuestInformation.ViewModel
{
    public class MainGuestViewModel : Common.ViewModelBase.BaseViewModel
    {
        public MainGuestViewModel()
        {
            DisPlayName = "客人档案";
            custom = new StorageTimeFuntion();
            if (custom.CheckGlobalSetting())
            {
                CSListVis = true;
            }
            // _dllName is a field initializer, so it has already been read from local settings
            // when the constructor body runs.
            if (!string.IsNullOrEmpty(_dllName) && _dllName == "IdDRPassport")
            {
                PictureVisibility = Visibility.Visible;
            }
            // CSAdjustVis needs both the role permission and the global setting, while CSListVis
            // above needs only the setting.
            if (User.VerifyRolePerm(Constants.TSQX00CSTZ) && custom.CheckGlobalSetting())
            {
                CSAdjustVis = true;
            }
            // The constructor ends by starting the first-page load through GetGuest.
            Refresh();           
        }

        /// <summary>
        /// Helper created in the constructor and consulted both for the visibility flags and for
        /// the guest export column map.
        /// </summary>
        StorageTimeFuntion custom;
        public bool CheckGlobalSetting()
        {
            return custom.CheckGlobalSetting();
        }

        /// <summary>
        /// Public entry point that reruns the first-page load with the current SearchText.
        /// </summary>
        public void Refresh()
        {
            GetGuest();
        }

        private void GetGuest()
        {

            // IsBusy is set before the load and cleared only at the end of the completion action,
            // so it covers both the fetch and the list rebuild.
            IsBusy = true;
            AsyncLoadData ld = new AsyncLoadData();           

            ld.LoadData(new Action(() =>
            {
                // The first action only fetches and assigns Page, and the second one rebuilds
                // GuestInfoObc from it. Page index and size come from Constants, so this loads the
                // configured first page.
                Page = ServiceConnect.UserConnect.SearchUGuestPage(new TUGuest { Spell = SearchText }, new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
            }), new Action(() =>
            {
                // 绑定着的列表只在界面线程改（完成回调回到发起的线程）
                GuestInfoObc.Clear();
                foreach (var item in Page.List)
                {
                    GuestModel model = new GuestModel();
                    model.TuGuest = item;
                    GuestInfoObc.Add(model);
                }
                IsBusy = false;
            }));
        }

        public void RefreshSpecifiyGuest(GuestModel guestModel)
        {
           ObservableCollection<TUGuest> all= ServiceConnect.UserConnect.SearchUGuest(new TUGuest { Id = guestModel.TuGuest.Id });
           // The record is queried by Id and twelve fields are copied onto the existing TuGuest,
           // so bindings to that object see the new values without the GuestModel being replaced.
           // Fields not listed, such as BlackTime or ArchivesNo, keep their old values, and when
           // no record matches nothing changes.
           if (all.Count > 0)
           {
               guestModel.TuGuest.Name = all[0].Name;
               guestModel.TuGuest.Mobile = all[0].Mobile;
               guestModel.TuGuest.Need = all[0].Need;
               guestModel.TuGuest.Sex = all[0].Sex;
               guestModel.TuGuest.Birthday = all[0].Birthday;
               guestModel.TuGuest.Weixin = all[0].Weixin;
               guestModel.TuGuest.Qq = all[0].Qq;
               guestModel.TuGuest.Black = all[0].Black;
               guestModel.TuGuest.BlackReason = all[0].BlackReason;
               guestModel.TuGuest.BlackCreater = all[0].BlackCreater;
               guestModel.TuGuest.Remark = all[0].Remark;
               guestModel.TuGuest.Address = all[0].Address;
           }
            
        }       

        /// <summary>
        /// Returns true only when the record exists and the update reports success.
        /// </summary>
        public bool UpdateGuestInfoB(TUGuest tuGuest)
        {
            // The passed object is used only for its Id. The parameter is then rebound to the
            // freshly loaded record, so the caller's instance is not changed by the blacklist
            // reset below.
            ObservableCollection<TUGuest> tuguestObc = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { Id = tuGuest.Id });
            if (tuguestObc.Count > 0)
            {
                tuGuest = tuguestObc[0];
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.NOTFINDGUEST });
                return false;
            }
            // Clears the blacklist entry: flag 0, empty reason and creator, and BlackTime stamped
            // with the current local time.
            tuGuest.Black = 0;
            tuGuest.BlackReason = "";
            tuGuest.BlackTime = DateTime.Now;
            tuGuest.BlackCreater = "";
            bool res = ServiceConnect.UserConnect.UpdateUGuest(tuGuest);
            // Each outcome shows its own message. Not found returns false early, a failed update
            // shows ERROR0, and success shows SUCCESS; the return value is the update result.
            if (!res)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0});
                return res;
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
            return res;
        }

        public void SetPage(int index)
        {

        }

        /// <summary>
        /// Fills guestModel.Page2 and HistoryOrderObc with one page (page 1 by default) of the
        /// guest's historic orders, matched by ArchivesNo as MemberCode, then rewrites each order's
        /// display fields in place.
        /// </summary>
        public void GetRoomConsume(GuestModel guestModel, int page = 1)
        {
            ObservableCollection<THStandard> standObc = ServiceConnect.HotelConnect.SearchHStandard(new THStandard());
            TRRoom[] roomObc = new TRRoom[0];
            ObservableCollection<TRHourRoom> thourRoomobc = new ObservableCollection<TRHourRoom>();
            ObservableCollection<TRSpecialRoom> tspecialRoomObc = new ObservableCollection<TRSpecialRoom>();
            // A user with no HotelCode uses the LS_ queries for both the history and the room
            // lists, and otherwise the hotel-scoped queries are used. The standard list is loaded
            // the same way in both cases.
            if (string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))
            {
                guestModel.Page2 = ServiceConnect.UserConnect.Ls_SearchUHisOrderIncludeTogetherByPage(new TUHistoryOrder { MemberCode = guestModel.TuGuest.ArchivesNo }, new PageUtil { PageIndex = page, Pagesize = Constants.Pagesize });
                guestModel.HistoryOrderObc = guestModel.Page2.List;
                roomObc = ServiceConnect.RoomConnect.LS_SearchRRoom(new TRRoom());
                thourRoomobc = ServiceConnect.RoomConnect.LS_SearchRHourRoom(new TRHourRoom());
                tspecialRoomObc = ServiceConnect.RoomConnect.LS_SearchRSpecialRoom(new TRSpecialRoom());
            }
            else
            {
                guestModel.Page2 = ServiceConnect.UserConnect.SearchUHisOrderIncludeTogetherByPage(new TUHistoryOrder { MemberCode = guestModel.TuGuest.ArchivesNo }, new PageUtil { PageIndex = page, Pagesize = Constants.Pagesize });
                guestModel.HistoryOrderObc = guestModel.Page2.List;
                roomObc = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
                thourRoomobc = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom());
                tspecialRoomObc = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());
            }

            foreach (var his in guestModel.HistoryOrderObc)
            {
                // RoomCode is matched against the room list, and an unmatched order keeps its
                // existing Roomno.
                TRRoom trRoom = roomObc.FirstOrDefault(x => x.RoomCode == his.RoomCode);
                if (trRoom != null)
                {
                    his.Roomno = trRoom.RoomNo;
                }

                // StandardType chooses the lookup table for the code held in Standard: "1" looks
                // up standards by StandardCode, "2" hour rooms by ZCode, and "3" special rooms by
                // PlanCode. For example, an order with StandardType "2" and Standard "H1" gets the
                // ZName of the hour room whose ZCode is "H1". Any other type, or no match, leaves
                // the code untouched.
                switch (his.StandardType)
                {
                    case "1":
                        var standard = standObc.Where(cc => cc.StandardCode == his.Standard).FirstOrDefault();
                        if (standard != null)
                            his.Standard = standard.StandardName;
                        break;
                    case "2":
                        var standardFirstOrDefault = thourRoomobc.FirstOrDefault(x => x.ZCode == his.Standard);
                        if (standardFirstOrDefault != null)
                        {
                            his.Standard = standardFirstOrDefault.ZName;
                        }
                        break;
                    case "3":
                        var roomSpecialFirstOrDefault = tspecialRoomObc.FirstOrDefault(x => x.PlanCode == his.Standard);
                        if (roomSpecialFirstOrDefault != null)
                        {
                            his.Standard = roomSpecialFirstOrDefault.Planname;
                        }
                        break;
                }
            }
        }
       
        RelayCommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // The command is built once, on first access, and its can-execute check reads
                    // IsSearch, which always returns true.
                    _searchCommand = new RelayCommand(
                    param =>
                        ExcuteSearchCommand(),
                    param =>
                        IsSearch == true
                );
                }
                return _searchCommand;
            }
        }

        public void ExcuteSearchCommand()
        {
            ExcuteSearchCommands();
        }


        public Boolean IsExport
        {
            get
            {
                return true;
            }
        }

        public Boolean IsSearch
        {
            get
            {
                return true;
            }
        }

       

        public void ExcuteSearchCommands()
        {
            // Runs synchronously on the calling thread, unlike GetGuest, and reloads the
            // configured first page for the current SearchText.
            Page = ServiceConnect.UserConnect.SearchUGuestPage(new TUGuest { Spell = SearchText }, new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });           
            GuestInfoObc.Clear();
            foreach (var item in Page.List)
            {
                Model.UserModels.GuestModel guest = new Model.UserModels.GuestModel();
                guest.TuGuest = item;
                // Each add is sent through the application dispatcher with Invoke, which waits
                // until the UI thread has added that guest.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    GuestInfoObc.Add(guest);
                }));
            }
        }
        /// <summary>
        /// Page-fetch callback for ExportNPOI: execount is used as the page index with a fixed page
        /// size of 1000. The guest comes from exportModel, so ExportNPOI must set that field before
        /// this is called.
        /// </summary>
        public List<TUHistoryOrder> GetExport(Int32 execount)
        {
            List<TUHistoryOrder> his = new List<TUHistoryOrder>();
            ObservableCollection<THStandard> standObc = ServiceConnect.HotelConnect.SearchHStandard(new THStandard());
            TRRoom[] roomObc = new TRRoom[0];
            ObservableCollection<TRHourRoom> thourRoomobc = new ObservableCollection<TRHourRoom>();
            ObservableCollection<TRSpecialRoom> tspecialRoomObc = new ObservableCollection<TRSpecialRoom>();
            // An empty HotelCode selects the LS_ history query, for the same users that CreateDic
            // gives a Hotelcode column.
            if (string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode))
            {
                his = ServiceConnect.UserConnect.Ls_SearchUHisOrderIncludeTogetherByPage(new TUHistoryOrder { MemberCode = exportModel.TuGuest.ArchivesNo }, new PageUtil { PageIndex = execount, Pagesize = 1000 }).List.ToList();
                roomObc = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
                thourRoomobc = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom());
                tspecialRoomObc = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());
            }
            else
            {
                his = ServiceConnect.UserConnect.SearchUHisOrderIncludeTogetherByPage(new TUHistoryOrder { MemberCode = exportModel.TuGuest.ArchivesNo }, new PageUtil { PageIndex = execount, Pagesize = 1000 }).List.ToList();
                roomObc = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom());
                thourRoomobc = ServiceConnect.RoomConnect.SearchRHourRoom(new TRHourRoom());
                tspecialRoomObc = ServiceConnect.RoomConnect.SearchRSpecialRoom(new TRSpecialRoom());
            }

            // Same in-place resolution as GetRoomConsume: Roomno comes from RoomCode, and Standard
            // is replaced by a name chosen through StandardType. Rows with no match keep their
            // codes.
            foreach (var his_ in his)
            {
                TRRoom trRoom = roomObc.FirstOrDefault(x => x.RoomCode == his_.RoomCode);
                if (trRoom != null)
                {
                    his_.Roomno = trRoom.RoomNo;
                }

                switch (his_.StandardType)
                {
                    case "1":
                        var standard = standObc.Where(cc => cc.StandardCode == his_.Standard).FirstOrDefault();
                        if (standard != null)
                            his_.Standard = standard.StandardName;
                        break;
                    case "2":
                        var standardFirstOrDefault = thourRoomobc.FirstOrDefault(x => x.ZCode == his_.Standard);
                        if (standardFirstOrDefault != null)
                        {
                            his_.Standard = standardFirstOrDefault.ZName;
                        }
                        break;
                    case "3":
                        var roomSpecialFirstOrDefault = tspecialRoomObc.FirstOrDefault(x => x.PlanCode == his_.Standard);
                        if (roomSpecialFirstOrDefault != null)
                        {
                            his_.Standard = roomSpecialFirstOrDefault.Planname;
                        }
                        break;
                }
            
            }
            return his;
        }
        /// <summary>
        /// Guest whose history is being exported; ExportNPOI sets it and GetExport reads it.
        /// </summary>
        GuestModel exportModel;
        public void ExportNPOI(GuestModel guestModel)
        {
            exportModel = guestModel;
            // ExcelPartial receives the sheet title, the column map, GetExport as the paged data
            // source, a pass-through transform, and a callback that shows the in-progress message.
            MELREVIO.Shared.Utils.ExportToExcel.ExcelPartial<TUHistoryOrder, List<TUHistoryOrder>>("客人客房消费", CreateDic(), GetExport, DataTransformFunc, () => { CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" }); });
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys are TUHistoryOrder property names, and values are the column headers used for
            // the sheet.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("Name", "姓名");
            dict.Add("Idnumber", "证件号");
            // The consuming-hotel column appears only for users without a HotelCode, the same
            // users whose history comes from the LS_ query.
            if (string.IsNullOrEmpty(((THUser)User.GetUser()).HotelCode)) { dict.Add("Hotelcode", "消费酒店"); }
            
            dict.Add("Roomno", "房号");
            dict.Add("CheckIntime", "到店");
            dict.Add("OutTime", "离店");
            dict.Add("Days", "天数");
            dict.Add("Standard", "入住标准");
            dict.Add("Roomcharge", "房费");
            dict.Add("Other", "其他消费");            
            dict.Add("Remark", "备注");
            return dict;
        }

        /// <summary>
        /// Every column value is returned unchanged, whatever the column name.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object res = null;
            
                res = value;
        
            return res;
        }

        int _pageI;
        int _pageSize;       
        /// <summary>
        /// The paging state is kept in fields so SearchPages can rerun the last requested page.
        /// Before the first SearchPage call, both values are 0.
        /// </summary>
        public void SearchPage(Int32 pageIndex, Int32 pageSize)
        {
            _pageI = pageIndex;
            _pageSize = pageSize;
            SearchPages();
        }

        public void SearchPages() 
        {
            // Synchronous like ExcuteSearchCommands, but it uses the stored page index and size
            // and refills GuestInfoObc directly on the calling thread.
            Page = ServiceConnect.UserConnect.SearchUGuestPage(new TUGuest { Spell = SearchText }, new PageUtil { PageIndex = _pageI, Pagesize = _pageSize });  
            GuestInfoObc.Clear();
            foreach (var item in Page.List)
            {
                GuestModel guest2 = new GuestModel();
                guest2.TuGuest = item;
                GuestInfoObc.Add(guest2);
            }            
        }

        private DataPage<TUGuest> _page;
        /// <summary>
        /// Created lazily. GetGuest, ExcuteSearchCommands and SearchPages each replace it, and
        /// GuestInfoObc is rebuilt from its List.
        /// </summary>
        public DataPage<TUGuest> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<TUGuest>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private string _dllName = LocalConfigProperties.GetLocalSettingIdReaderType();

        #region 属性
        /// <summary>
        /// Stays Collapsed unless the constructor finds the "IdDRPassport" reader type.
        /// </summary>
        private Visibility _pictureVisibility = Visibility.Collapsed;

        public Visibility PictureVisibility
        {
            get { return _pictureVisibility; }
            set
            {
                _pictureVisibility = value;
                RaisePropertyChanged("PictureVisibility");
            }
        }
        private string _searchText;

        /// <summary>
        /// Spelling filter sent as TUGuest.Spell by every guest search here and by the guest
        /// export.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        private ObservableCollection<GuestModel> _guestInfoObc;

        public ObservableCollection<GuestModel> GuestInfoObc
        {
            get
            {
                if (_guestInfoObc == null)
                {
                    _guestInfoObc = new ObservableCollection<GuestModel>();
                }
                return _guestInfoObc;
            }
            set
            {
                _guestInfoObc = value;
                RaisePropertyChanged("GuestInfoObc");
            }
        }

        private ObservableCollection<TUHistoryOrder> _historyOrderObc;

        public ObservableCollection<TUHistoryOrder> HistoryOrderObc
        {
            get
            {
                if (_historyOrderObc == null)
                {
                    _historyOrderObc = new ObservableCollection<TUHistoryOrder>();
                }
                return _historyOrderObc;
            }
            set
            {
                _historyOrderObc = value;
                RaisePropertyChanged("HistoryOrderObc");
            }
        }

        private bool _CSListVis;

        public bool CSListVis
        {
            get { return _CSListVis; }
            set { _CSListVis = value; RaisePropertyChanged("CSListVis"); }
        }

        private bool _CSAdjustVis;

        public bool CSAdjustVis
        {
            get { return _CSAdjustVis; }
            set { _CSAdjustVis = value; RaisePropertyChanged("CSAdjustVis"); }
        }

        #endregion

        public DelegateCommand<object> ExportCommand
        {
            // A new DelegateCommand is built on every get, and CanExecExport always allows it.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private void ExecExport(object o)
        {
            // Exports the guest list for the current SearchText, one 1000-row page per
            // CreateExportDataSoure call, with Black and Sex turned into text by
            // DataTransformFunc_Guest.
            ExportToExcel.ExcelPartial<TUGuest, List<TUGuest>>("客人信息查询", CreateDic_Guest(), CreateExportDataSoure, DataTransformFunc_Guest, () => {CustomShowMessage.ShowMessage(null,new EventHandlerArgs(){Message="正在后台导出中，请稍后"});});    
        }

        private object DataTransformFunc_Guest(string name, object value)
        {
            object res = null;
            switch (name)
            {
                // Both cases unbox the value as Int16, so these columns must hold short values.
                // Black becomes "是" only for 1; null and any other value become "否".
                case "Black": if (value != null && (Int16)value == 1)
                        res = "是"; else res = "否"; break;
                // Sex maps 1 to "男" and 2 to "女"; for null or any other value res stays null and
                // null is returned.
                case "Sex": if (value != null && (Int16)value == 1)
                        res = "男"; if (value != null && (Int16)value == 2)
                        res = "女"; break;
                default: res = value; break;
            }
            return res;
        }

        private Dictionary<string, string> CreateDic_Guest()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("Name", "姓名");
            dict.Add("Sex", "性别");
            dict.Add("Mobile", "手机");
            dict.Add("Address", "地址");
            // The storage-time column is included only under the same global setting that turns on
            // CSListVis.
            if (custom.CheckGlobalSetting()) dict.Add("TotalStorageTime", "赠时");
            dict.Add("Need", "特殊要求");
            dict.Add("Birthday", "出生日期");
            dict.Add("Weixin", "微信");
            dict.Add("Qq", "QQ");
            dict.Add("Black", "是否黑名单");
            dict.Add("BlackReason", "黑名单理由");
            dict.Add("Remark", "备注");
            return dict;
        }

        private List<TUGuest> CreateExportDataSoure(int exeCount)
        {
            List<TUGuest> List_ = new List<TUGuest>();
            // exeCount is the page index. SearchText is read on each call, so each page uses the
            // search text current at that moment.
            List_ = ServiceConnect.UserConnect.SearchUGuestPage(new TUGuest { Spell = SearchText }, new PageUtil { PageIndex = exeCount, Pagesize = 1000 }).List.ToList();
            return List_;
        }

        private bool CanExecExport(object o)
        {
            return true;
        }
    }
}
