/*
 * Loads the live room prices of one order relation into a grid, lets the user pick rows, bulk-set
 * daily prices through a modal dialog and then save them to the hotel service. The constructor
 * queues Init and then SetOrderInfo on the dispatcher. Init fills ItemList and sets each row's
 * yesterday/today/tomorrow prices from its DateList. SetOrderInfo chooses the group, single-room
 * or scattered header from the order's GroupMark. ExcBatchPriceComm writes the dialog prices into
 * SelectItemList and collects those rows in AltelItemList. ExcOkComm merges the selection into
 * AltelItemList, checks every date against the user's discount floor and sends the list in one
 * save call.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using System.Windows;

using Common;
using Common.CommonView;
using Common.Event;
using Common.ShowWindow;

namespace RoomManager.ViewModel
{
    public class BatchChangeRoomPriceVM : Common.ViewModelBase.BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// 批量修改房价的构造函数
        /// </summary>
        /// <param name="relaCode"></param>
        public BatchChangeRoomPriceVM(string relaCode, string roomtype, string flag, string code, string checkintype, string roomPriceCode = null) 
        {
            // Both calls are posted to the current dispatcher, so they run after the constructor
            // returns, and in this order. SetOrderInfo reads ItemList[0] for scattered orders, so
            // Init must fill ItemList first.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(()=> 
            {
                //加载房型，房号
                this.Init(relaCode, roomtype, flag, code, checkintype, roomPriceCode);
                //获取头部数据
                this.SetOrderInfo(relaCode);
            }));
        }
        #endregion

        #region PropertyValue
        private int _Count;
        private int _Live;
        private string _Remark;
        private string _TeamName;
        private string _RoomNo;
        private string _RoomTitle;
        /// <summary>
        /// ItemList holds every row of the order. SelectItemList holds the rows the user ticked.
        /// AltelItemList holds the rows that ExcOkComm finally sends.
        /// </summary>
        private ObservableCollection<ChangeRoomPriceModel> _ItemList;
        private ObservableCollection<ChangeRoomPriceModel> _SelectItemList;
        private ObservableCollection<ChangeRoomPriceModel> _AltelItemList;
        //团队信息的布局是否显示
        private Visibility _TeamShow = Visibility.Collapsed;
        //单间的布局是否显示
        private Visibility _UnionShow = Visibility.Collapsed;
        //零星的布局是否显示
        private Visibility _SingleShow = Visibility.Collapsed;
        #endregion
        /// <summary>
        /// Only relacode and roomPriceCode go into the query, along with the current hotel's code.
        /// The service result replaces ItemList as a whole, which raises the change notification
        /// once.
        /// </summary>
        public void Init(string relacode, string roomtype, string flag, string code, string checkintype, string roomPriceCode = null)
        {
            var ht = new Hashtable();
            ht.Add("RelaCode", relacode);
            ht.Add("HotelCode", User.GetHotel().HotelCode);
            ht.Add("RoomPriceCode", roomPriceCode);
            ItemList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.GetLiveOrderRoomPrice(ht);
            SetThreeDayPrice();
        }

        /// <summary>
        /// 设置前一日，当日，第二日的房价信息
        /// </summary>
        private void SetThreeDayPrice()
        {
            // Each row's three summary columns are taken from its own DateList. If no entry
            // matches a day, that column keeps whatever it held before.
            for (int i = 0; i < ItemList.Count; i++)
            {
                // Both sides are turned into text from a midnight value, so the match works by
                // calendar day. For example, an entry at 14:00 yesterday becomes yesterday's
                // midnight and matches the first filter.
                var YestodayList = ItemList[i].DateList.Where(p => p.Date.Date.ToString() == DateTime.Now.Date.AddDays(-1).ToString()).ToList();
                var TodayList = ItemList[i].DateList.Where(p => p.Date.Date.ToString() == DateTime.Now.Date.ToString()).ToList();
                var  TommorwList = ItemList[i].DateList.Where(p => p.Date.Date.ToString() == DateTime.Now.Date.AddDays(1).ToString()).ToList();
                // If several entries fall on the same day, the first one in DateList wins.
                if (YestodayList.Count()>0)
                {
                    ItemList[i].ProDate = YestodayList.First();
                }
                if (TodayList.Count() > 0)
                {
                    ItemList[i].ToDate = TodayList.First();
                }
                if(TommorwList.Count() > 0)
                {
                    ItemList[i].NextDate = TommorwList.First();
                }
            }
        }

        //查看更变房价后list值
        private void SetThreeDayPriceToList()
        {
            // This copies each row's yesterday column price back into the DateList entry with the
            // same Date. Only that one day is written back.
            foreach (var item in ItemList)
            {
                if (item.ProDate.NewPrice != item.DateList.Where(p => p.Date == item.ProDate.Date).First().NewPrice)
                {
                    item.DateList.Where(p => p.Date == item.ProDate.Date).First().NewPrice = item.ProDate.NewPrice;
                }
            }
        }

        /// <summary>
        /// 根据不同类型的备注信息分别显示表头
        /// </summary>
        public void SetOrderInfo(string relaCode)
        {
            // The header type comes from the GroupMark of the first relation the service returns
            // for relaCode. "2" means a group, "1" means a single room, and any other value means
            // the scattered layout.
            string GroupMark = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = relaCode }).First().GroupMark;
            if (GroupMark == "2")
            {
                //显示团体布局
                this.TeamShow = Visibility.Visible;
                // Count is the number of relations and Live is the number with InState "3", each
                // queried separately. For a group both have one subtracted, so 11 relations with 6
                // checked in shows 10 and 5.
                this.Count = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = relaCode }).Count - 1;
                this.Live = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = relaCode, InState = "3" }).Count - 1; //入住的房间数
            }
            else if (GroupMark == "1")
            {
                //显示单间布局
                this.UnionShow = Visibility.Visible;
                this.Count = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = relaCode }).Count;
                this.Live = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela() { RelaCode = relaCode, InState = "3" }).Count;
            }
            else
            {
                //显示零星布局
                this.SingleShow = Visibility.Visible;
                // The scattered header shows the room type and room number of the first grid row
                // only.
                this.RoomTitle = ItemList[0].RoomTypeTitle;
                this.RoomNo = ItemList[0].RoomNo;
            }
        }

        #region PropertyType与绑定
        public int Count
        {
            get { return this._Count; }
            set
            {
                this._Count = value;
                this.RaisePropertyChanged("Count");
            }
        }
        public int Live
        {
            get { return this._Live; }
            set
            {
                this._Live = value;
                this.RaisePropertyChanged("Live");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return this._Remark; }
            set
            {
                this._Remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 团体名称
        /// </summary>
        public string TeamName
        {
            get { return this._TeamName; }
            set
            {
                this._TeamName = value;
                this.RaisePropertyChanged("TeamName");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo
        {
            get { return this._RoomNo; }
            set
            {
                this._RoomNo = value;
                this.RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// 房型
        /// </summary>
        public string RoomTitle
        {
            get { return this._RoomTitle; }
            set
            {
                this._RoomTitle = value;
                this.RaisePropertyChanged("RoomTitle");
            }
        }

        /// <summary>
        /// DataGrid集合
        /// </summary>
        public ObservableCollection<ChangeRoomPriceModel> ItemList
        {
            // The getter creates an empty collection on first read, or after a null was set.
            // Because of this it never returns null.
            get { return this._ItemList == null ? this._ItemList = new ObservableCollection<ChangeRoomPriceModel>() : this._ItemList; }
            set
            {
                this._ItemList = value;
                this.RaisePropertyChanged("ItemList");
            }
        }

        /// <summary>
        /// 选中要修改的DataGrid集合
        /// </summary>
        public ObservableCollection<ChangeRoomPriceModel> SelectItemList
        {
            get { return this._SelectItemList == null ? this._SelectItemList = new ObservableCollection<ChangeRoomPriceModel>() : this._SelectItemList; }
            set
            {
                this._SelectItemList = value;
                this.RaisePropertyChanged("SelectItemList");
            }
        }

        /// <summary>
        /// 最终要更新的DataGrid集合
        /// </summary>
        public ObservableCollection<ChangeRoomPriceModel> AltelItemList
        {
            get { return this._AltelItemList == null ? this._AltelItemList = new ObservableCollection<ChangeRoomPriceModel>() : this._AltelItemList; }
            set
            {
                this._AltelItemList = value;
                this.RaisePropertyChanged("AltelItemList");
            }
        }
        #endregion

        #region PropertyVisible
        /// <summary>
        /// 团队信息是否显示
        /// </summary>
        public Visibility TeamShow
        {
            get { return _TeamShow; }
            set { this._TeamShow = value; this.RaisePropertyChanged("TeamShow"); }
        }

        /// <summary>
        /// 单间信息是否显示
        /// </summary>
        public Visibility UnionShow
        {
            get { return _UnionShow; }
            set { this._UnionShow = value; this.RaisePropertyChanged("UnionShow"); }
        }

        /// <summary>
        /// 零星信息是否显示
        /// </summary>
        public Visibility SingleShow
        {
            get { return _SingleShow; }
            set { this._SingleShow = value; this.RaisePropertyChanged("SingleShow"); }
        }
        #endregion


        #region Command命令
        public DelegateCommand SaveComm
        {
            // Each read returns a new command whose can-execute is always true, so the button is
            // never disabled.
            get { return new DelegateCommand(this.ExcOkComm, this.CancalOkComm); }
        }

        /// <summary>
        /// 批量确定修改方法
        /// </summary>
        private void ExcOkComm()
        {
            try
            {
                var ht = new Hashtable();
                ht.Add("HotelCode", User.GetHotel().HotelCode);
                ht.Add("Creater", ((THUser)User.GetUser()).Name);
                ht.Add("Remark", Remark);
                // Nothing is sent when no row is selected. The user only gets a prompt.
                if (SelectItemList.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请选择要改价的房间！" });
                    return;
                }
                    // On the first save the selection is copied as a whole. Later saves swap out
                    // each selected room's earlier row, matched by RoomNo, for a fresh copy, so
                    // rooms from earlier batches stay in the list.
                    if (AltelItemList.Count <= 0)
                    {
                        AltelItemList = SelectItemList.Copy();
                    }
                    else
                    {
                        foreach (var item in SelectItemList)
                        {
                            AltelItemList.Remove(AltelItemList.Where(x => x.RoomNo == item.RoomNo).FirstOrDefault());
                            AltelItemList.Add(item.Copy());
                        }
                    }

                    // Only the first row with StandType 4 is removed. If there is none,
                    // FirstOrDefault gives null and the remove call changes nothing.
                    AltelItemList.Remove(AltelItemList.Where(x => x.StandType == 4).FirstOrDefault());

                    //限制手动房价打折幅度
                    if (((THUser)User.GetUser()).AllowManualPrice != 1 || ((THUser)User.GetUser()).DiscountLowerLimit == null)
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "当前用户有手工房价权限,但未设置打折下限" });
                        return;
                    }
                    // DiscountLowerLimit is taken in tenths, so 8 gives 0.8 and a 300 standard
                    // price cannot go below 240.
                    decimal LowerLimit = (decimal)((THUser)User.GetUser()).DiscountLowerLimit.Value / 10;
                    // The first date found below its floor cancels the whole save. No row is sent
                    // in that case.
                    foreach (var r in this.AltelItemList)
                    {
                        foreach (var d in r.DateList)
                        {
                            // The floor is worked out per date from that date's standard price.
                            // For example, a StandPrice of 200 with a limit of 7 gives 140, so a
                            // NewPrice of 139 blocks the save.
                            decimal lowPrice = Convert.ToDecimal(d.StandPrice * LowerLimit);
                            if (d.NewPrice < lowPrice)
                            {
                                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = d.Date.ToString("yy-MM-dd") + "价格不能低于" + lowPrice.ToString() });

                                return;
                            }
                        }
                    }

                    // All rows go to the service in one call, together with the hotel code, the
                    // creator name and the remark.
                    if (ServiceConnect.HotelConnect.SaveBatchAlterRoomPriceMehtod(AltelItemList.ToArray(), ht))
                    {

                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "批量更新成功！" });
                        // Sends a plain string message. Whatever registered for that string with
                        // the default Messenger closes the window.
                        Messenger.Default.Send<string>("CloseBatchChangeRoomPriceWin");
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "批量更新失败" });
                    }
            }
            catch (Exception ex)
            {
                // Any exception in the save path is shown as text, and the window is closed as
                // well.
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = ex.Message });
                Messenger.Default.Send<string>("CloseBatchChangeRoomPriceWin");
            }
        }

        private bool CancalOkComm()
        {
            return true;
        }

        public DelegateCommand BatchChangePriceComm
        {
            get { return new DelegateCommand(this.ExcBatchPriceComm, this.CancalBatchComm); }
        }

        /// <summary>
        /// Opens the bulk price dialog for the selected rows and applies the prices the user enters
        /// there.
        /// </summary>
        private void ExcBatchPriceComm()
        {
            // AltelItemList is rebuilt from scratch each time, so only rows touched by this batch
            // stay in it.
            AltelItemList.Clear();
            bool isSameRoomType = true;
            if (SelectItemList.Count <= 0)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "请选择改价的房间" });
                return;
            }

            // If the selected rows span more than one RoomTypeCode, the user has to confirm before
            // going on. The mode is also passed to the dialog.
            var typeList = SelectItemList.Select(p => p.RoomTypeCode).Distinct().ToList();
            if (typeList.Count() > 1)
            {
                isSameRoomType = false;
            }

            if (!isSameRoomType)
            {
                if (UMessageBox.Show(Constants.TOOLTIPTITLE, "检测到勾选了不同的房型,是否继续批量改价") == false)
                {
                    return;
                }
            }
            ObservableCollection<DateModel> dateList = new ObservableCollection<DateModel>();
            // The dialog is seeded with the dates of the row that has the longest DateList. Ties
            // keep the earlier row, so lengths 3, 5, 5 pick the row at index 1.
            int maxDateCount = SelectItemList[0].DateList.Count;
            int maxDateRow = 0;
            for (int i = 1; i < SelectItemList.Count; i++)
            {
                if (maxDateCount < SelectItemList[i].DateList.Count)
                {
                    maxDateCount = SelectItemList[i].DateList.Count;
                    maxDateRow = i;
                }
            }
            SelectItemList[maxDateRow].DateList.ToList().ForEach(c => { dateList.Add(c); });
            BatchAlterPriceWindow batch = new BatchAlterPriceWindow(dateList, isSameRoomType);
            batch.Owner = Application.Current.MainWindow;
            batch.ShowDialog();
            // Closing the dialog with cancel leaves all prices unchanged.
            if (batch.isCancel)
            {
                return;
            }
            // Prices are applied only when the dialog reports flag 1.
            if (batch._VM.flag == 1)
            {
                var BatchPriceList = batch._VM.DailyRoomPriceList;
                // This takes the first StandType 4 row out of the selection itself, not just out
                // of the batch.
                SelectItemList.Remove(SelectItemList.Where(x => x.StandType == 4).FirstOrDefault());
                for (int i = 0; i < SelectItemList.Count; i++)
                {
                    for (int j = 0; j < SelectItemList[i].DateList.Count; j++)
                    {
                        foreach (var item in BatchPriceList)
                        {
                            if (SelectItemList[i].DateList[j].Date == item.Date)
                            {
                                // For mixed room types, a date left empty in the dialog keeps the
                                // row's current price. For a single type, every matching date is
                                // overwritten.
                                if (!isSameRoomType)
                                {
                                    if (item.NewPrice.HasValue)
                                    {
                                        SelectItemList[i].DateList[j].NewPrice = (decimal)item.NewPrice;
                                    }
                                }
                                else
                                {
                                    SelectItemList[i].DateList[j].NewPrice = (decimal)item.NewPrice;
                                }
                            }
                        }
                    }
                    // The row itself is added here, not a copy. A later save then replaces it by
                    // RoomNo with a copy.
                    AltelItemList.Add(SelectItemList[i]);
                }

                // Rebinds the yesterday/today/tomorrow columns so they match the DateList prices
                // that were just written.
                this.SetThreeDayPrice();

            }

        }

        private bool CancalBatchComm()
        {
            return true;
        }

        #endregion

    }
}
