/*
 * Builds a list of the order relations for one order so the user can switch a per-room management
 * flag on or off and save it. The constructor loads all relations of the order named in
 * RoomMaxStateModel and keeps those with InState "3". It wraps each one in a ProlongLivedModel
 * with remark choices and a checked state, then selects the first row. SaveHandle later takes the
 * checked rows, writes the new state into the loaded orders, sends copies to SetRoomManager and
 * requests a room state refresh. When names are masked for display, _realNames links each row to
 * its real name so that SaveHandle sends the unmasked one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Common;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using Model;
using MELREVIO.Client.Services;
using Model.Common;
using MELREVIO.Server.Models.Hotel;
namespace RoomManager.ViewModel
{
    public class RoomManagerViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 构造
        /// </summary>
        public RoomManagerViewModel(RoomMaxStateModel _maxmodel)
        {
            // Set first, because the order lookup below reads _order_no from it.
            this._MaxStateModel = _maxmodel;

            this._uOrderList = new ObservableCollection<RoomManager.Bussiness.ProlongLivedModel>();
            ObservableCollection<OrderRelaModel> orderrelalist = ServiceConnect.UserConnect.SearchAllOrderRela(new TUOrder { OrderNo = _MaxStateModel._order_no });
            // Only relations with InState "3" are shown; the other relations of the same order are
            // skipped.
            foreach (OrderRelaModel orderrela in new ObservableCollection<OrderRelaModel>(orderrelalist.Where(c => c.InState == "3")))
            {
                // A row starts with one extra day, beginning the day after the due checkout: a due
                // checkout on day N gives day N+1.
                RoomManager.Bussiness.ProlongLivedModel prolongmodel = new Bussiness.ProlongLivedModel
                {
                    _IsChecked = orderrela.UOrder.RoomManageState == "1" ? true : false,
                    _UOrderRela = orderrela,
                    _PLiveCount = 1,
                    _PLiveDate = Convert.ToDateTime(orderrela.UOrder.DueCheckOutTime).AddDays(1),
                    _SelectRemark = string.Empty,
                    _IsOpenPop = false
                };
                // The remark choices are fetched again for each relation, so every row gets its
                // own list. Each entry carries the current user's hotel code.
                foreach (TULeaseManger item in ServiceConnect.UserConnect.SearchULeaseManger(new TULeaseManger()))
                {
                    THBusinessRemark remark = new THBusinessRemark
                    {
                        BusiCode = item.ItemsCode,
                        Content = item.Title,
                        HotelCode = ((THUser)Common.User.GetUser()).HotelCode
                    };
                    prolongmodel._BusinessRemarkList.Add(remark);
                }

                // Isboot is a display label: it is "开启" only when RoomManageState is "1", and "未启"
                // when the state is null, empty or any other value.
                orderrela.Isboot = "未启";
                if (!string.IsNullOrEmpty(orderrela.UOrder.RoomManageState))
                {
                    if (orderrela.UOrder.RoomManageState == "1")
                    {
                        orderrela.Isboot = "开启";
                    }
                }

                // Replaces the state-based value from the initializer. Only the row for the room
                // this view was opened from starts checked, so a save with no further clicks
                // affects only that room.
                prolongmodel._IsChecked = false;
                if (orderrela.RoomNumber == _maxmodel._room_no)
                {
                    prolongmodel._IsChecked = true;
                }
                // Masking overwrites the name on the loaded order object itself. The real name is
                // kept aside first, and SaveHandle sends that one.
                if (_maxmodel.IsKeepSercret2FW)
                {
                    this._realNames[prolongmodel] = prolongmodel._UOrderRela.UOrder.Name;
                    prolongmodel._UOrderRela.UOrder.Name = "***";
                }
                this._uOrderList.Add(prolongmodel);
            }
            // When no relation matches, the selection stays null.
            if (_uOrderList.Count > 0)
            {
                this._SelectUOrderItem = _uOrderList[0];
            }
        }
        /// <summary>
        /// 保存处理
        /// </summary>
        public bool SaveHandle(bool isboot)
        {

            // Returns true only when at least one row was checked. The value says nothing about
            // whether the service call succeeded.
            bool issave = false;
            List<RoomManager.Bussiness.ProlongLivedModel> selectlist = this._uOrderList.Where(p => p._IsChecked).ToList();
            List<TUOrder> tulist = new List<TUOrder>();
            List<string> lists = new List<string>();


            foreach (RoomManager.Bussiness.ProlongLivedModel model in selectlist)
            {
                // The loaded order is changed in place first, so the view shows the new state.
                // Turning the flag off also clears the remark, while turning it on keeps the
                // existing one.
                model._UOrderRela.UOrder.RoomManageState = isboot ? "1" : "0";
                model._UOrderRela.UOrder.RoomManageRemark = isboot ? model._UOrderRela.UOrder.RoomManageRemark : string.Empty;
                // A new TUOrder is sent rather than the loaded one. It carries the real name when
                // the row is masked and uses the relation's room number as RoomNo.
                TUOrder per = new TUOrder
                {
                    Id = model._UOrderRela.UOrder.Id,
                    OrderNo = model._UOrderRela.UOrder.OrderNo,
                    Hotelcode = model._UOrderRela.UOrder.Hotelcode,
                    Name = this._realNames.ContainsKey(model) ? this._realNames[model] : model._UOrderRela.UOrder.Name,
                    Spell = model._UOrderRela.UOrder.Spell,
                    CredTypeCode = model._UOrderRela.UOrder.CredTypeCode,
                    CredNo = model._UOrderRela.UOrder.CredNo,
                    Email = model._UOrderRela.UOrder.Email,
                    RoomNo = model._UOrderRela.RoomNumber,
                    RoomTypeCode = model._UOrderRela.UOrder.RoomTypeCode,
                    StandardType = model._UOrderRela.UOrder.StandardType,
                    Standard = model._UOrderRela.UOrder.Standard,
                    Price = model._UOrderRela.UOrder.Price,
                    MarketType = model._UOrderRela.UOrder.MarketType,
                    Channel = model._UOrderRela.UOrder.Channel,
                    CheckInTime = model._UOrderRela.UOrder.CheckInTime,
                    DueCheckOutTime = model._UOrderRela.UOrder.DueCheckOutTime,
                    Days = model._UOrderRela.UOrder.Days,
                    Secrecy = model._UOrderRela.UOrder.Secrecy,
                    Address = model._UOrderRela.UOrder.Address,
                    Others = model._UOrderRela.UOrder.Others,
                    CallLevel = model._UOrderRela.UOrder.CallLevel,
                    AccountTo = model._UOrderRela.UOrder.AccountTo,
                    FreeTalk = model._UOrderRela.UOrder.FreeTalk,
                    CreateTime = model._UOrderRela.UOrder.CreateTime,
                    MemberAccNo = model._UOrderRela.UOrder.MemberAccNo,
                    UnitAccNo = model._UOrderRela.UOrder.UnitAccNo,
                    InClassNo = model._UOrderRela.UOrder.InClassNo,
                    InCreater = model._UOrderRela.UOrder.InCreater,
                    Salesman = model._UOrderRela.UOrder.Salesman,
                    InvoiceNo = model._UOrderRela.UOrder.InvoiceNo,
                    ParkNo = model._UOrderRela.UOrder.ParkNo,
                    NeedBreakfast = model._UOrderRela.UOrder.NeedBreakfast,
                    Breakfast = model._UOrderRela.UOrder.Breakfast,
                    Remark = model._UOrderRela.UOrder.Remark,
                    ActivityCode = model._UOrderRela.UOrder.ActivityCode,
                    GuaranteeNo = model._UOrderRela.UOrder.GuaranteeNo,
                    ArchivesNo = model._UOrderRela.UOrder.ArchivesNo,
                    MediCode = model._UOrderRela.UOrder.MediCode,
                    RoomManageState = model._UOrderRela.UOrder.RoomManageState,
                    RoomManageRemark = model._UOrderRela.UOrder.RoomManageRemark,
                    RelaCode = model._UOrderRela.UOrder.RelaCode,
                    RoomCode = model._UOrderRela.UOrder.RoomCode
                };
                tulist.Add(per);
                // Room codes of the saved rows, used for the refresh below.
                lists.Add(per.RoomCode);
                issave = true;
            }
            // Called even when nothing is checked, in which case the list is empty.
            ServiceConnect.UserConnect.SetRoomManager(tulist);
            if (lists.Count > 0)
            {
                // The refresh is skipped when no row was saved.
                MessageEx.RefreshRoomStateEx(lists);
            }
            return issave;
        }
        /// <summary>
        /// The constructor fills this only for masked rows; a row without an entry sends whatever
        /// name its order holds. Field initializers run before the constructor body, so the
        /// dictionary exists when the masking code writes into it.
        /// </summary>
        private readonly Dictionary<RoomManager.Bussiness.ProlongLivedModel, string> _realNames = new Dictionary<RoomManager.Bussiness.ProlongLivedModel, string>();
        bool staypop = true;
        public bool Staypop
        {
            get { return this.staypop; }
            set
            {
                this.staypop = value;
                this.RaisePropertyChanged("Staypop");
            }
        }
        string headertext;
        /// <summary>
        /// 头部文件
        /// </summary>
        public string _HeaderText
        {
            get { return this.headertext; }
            set
            {
                this.headertext = value;
                this.RaisePropertyChanged("_HeaderText");
            }
        }
        RoomMaxStateModel maxstatemodel;
        /// <summary>
        /// 最大状态模型
        /// </summary>
        public RoomMaxStateModel _MaxStateModel
        {
            get { return this.maxstatemodel; }
            set
            {
                this.maxstatemodel = value;
                this.RaisePropertyChanged("_MaxStateModel");
            }
        }
        ObservableCollection<RoomManager.Bussiness.ProlongLivedModel> _uorderlist;
        /// <summary>
        /// 订单列表
        /// </summary>
        public ObservableCollection<RoomManager.Bussiness.ProlongLivedModel> _uOrderList
        {
            get
            {
                // If the list is set to null, the next read replaces it with a new empty list, so
                // readers never get null.
                if (_uorderlist == null)
                {
                    _uorderlist = new ObservableCollection<RoomManager.Bussiness.ProlongLivedModel>();
                }
                return _uorderlist;
            }
            set
            {
                _uorderlist = value;
                this.RaisePropertyChanged("_uOrderList");
            }
        }
        RoomManager.Bussiness.ProlongLivedModel _selectuorderitem;
        public RoomManager.Bussiness.ProlongLivedModel _SelectUOrderItem
        {
            get { return this._selectuorderitem; }
            set
            {
                this._selectuorderitem = value;
                this.RaisePropertyChanged("_SelectUOrderItem");
            }
        }
        ObservableCollection<THBusinessRemark> _businessremarklist;
        /// <summary>
        /// 业务备注列表
        /// </summary>
        public ObservableCollection<THBusinessRemark> _BusinessRemarkList
        {
            get
            {
                // This list is separate from the per-row _BusinessRemarkList lists that the
                // constructor fills.
                if (this._businessremarklist == null)
                {
                    this._businessremarklist = new ObservableCollection<THBusinessRemark>();
                }
                return this._businessremarklist;
            }
            set
            {
                this._businessremarklist = value;
                this.RaisePropertyChanged("_BusinessRemarkList");
            }
        }
        string _selectremark;
        /// <summary>
        /// 选择备注
        /// </summary>
        public string _SelectRemark
        {
            // Separate from each row's _SelectRemark, which the constructor sets to an empty
            // string.
            get { return this._selectremark; }
            set
            {
                this._selectremark = value;
                this.RaisePropertyChanged("_SelectRemark");
            }
        }
    }
}
