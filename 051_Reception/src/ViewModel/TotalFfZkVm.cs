/*
 * Applies a room-charge discount to a checkout order. The constructor sums the order's room-charge
 * lines into TotalFf, picks the account name and hotel code, then loads member types and
 * preselects the one that matches the order's member account. GetZkByType sets the discount from
 * the chosen type's member interest record, and reading Ffzk recomputes the discounted charge Zhff
 * from it. SaveHandle posts the difference between Zhff and TotalFf as a single account line and,
 * on success, sets the order's IsVerifyPassword flag.
 */
using System;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Client.Services;
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Common;
using Model.UserModels;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using Common.Event;
using ALMERO.SvcModel.Member;

namespace Reception.ViewModel
{
    /// <summary>
    /// 总房费折扣ViewModel类
    /// </summary>
    public class TotalFfZkVm : BaseViewModel
    {
        /// <summary>
        /// Backing field for SelectedType; InitData assigns it directly, so the initial selection
        /// raises no change notification.
        /// </summary>
        private MELREVIO.Server.Models.User.TUMemberType selectedType;
        private decimal _totalFf;//总房费
        /// <summary>
        /// Discount on a ten-point scale: 10 leaves the charge unchanged and 8.5 keeps 85 percent
        /// of it.
        /// </summary>
        private decimal _ffzk = 10.00M;//折扣
        private decimal _zhff;//折后房费
        private string _remark;//备注
        /// <summary>
        /// Name written on the posted account line, chosen in the constructor from the order.
        /// </summary>
        private string AccName=string.Empty;
        /// <summary>
        /// Copied from the order in the constructor and sent with the member-type, member-interest
        /// and posting calls.
        /// </summary>
        private string HotelCode=string.Empty;
        private AccountsOrder _accountsOrders;//结账订单信息模型
        private THAccounts _addHAccounts;

        ObservableCollection<TUMemberType> cardTypeObc;
        public ObservableCollection<TUMemberType> CardTypeObc
        {
            get
            {
                return cardTypeObc;
            }
            set
            {
                cardTypeObc = value;
                this.RaisePropertyChanged("CardTypeObc");
            }
        }

        public TUMemberType SelectedType
        {
            get
            {
                return selectedType;
            }
            set
            {
                selectedType = value;
                this.RaisePropertyChanged("SelectedType");
            }
        }

        /// <summary>
        /// 总房费
        /// </summary>
        public decimal TotalFf
        {
            get { return _totalFf; }
            set
            {
                _totalFf = value;
                this.RaisePropertyChanged("TotalFf");
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Ffzk
        {
            get
            {
                // Reading the discount also recomputes Zhff, so Zhff follows Ffzk only when this
                // getter runs, for example through a binding; with a discount of 8.5 and a total
                // of 200 it gives 8.5 * 200 / 10 = 170.
                Zhff = _ffzk * TotalFf / 10;
                return _ffzk;
            }
            set
            {
                _ffzk = value;
                this.RaisePropertyChanged("Ffzk");
            }
        }
        /// <summary>
        /// 折后房费
        /// </summary>
        public decimal Zhff
        {
            get { return _zhff; }
            set
            {
                _zhff = value;
                this.RaisePropertyChanged("Zhff");
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 结账订单信息
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                // Created on first read so bindings never get null before an order is assigned.
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                this.RaisePropertyChanged("AccountsOrders");
            }
        }
        /// <summary>
        /// 添加的账务信息
        /// </summary>
        public THAccounts AddHAccounts
        {
            get
            {
                if (_addHAccounts == null)
                {
                    _addHAccounts = new THAccounts();
                }
                return _addHAccounts;
            }
            set
            {
                _addHAccounts = value;
                this.RaisePropertyChanged("AddHAccounts");
            }
        }
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(TotalFfZkVm));

        /// <summary>
        /// 构造函数
        /// </summary>
        public TotalFfZkVm(AccountsOrder accountsorder,ObservableCollection<Accounts> thAccountsList)
        {
            AccountsOrders = accountsorder;
            // Orders without a room number take the group name; all others take the order's Name.
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }
            // Only lines with these three business types count, and a null Money adds 0; an empty
            // list gives a total of 0.
            TotalFf = thAccountsList.Where(x => x.BusinessType == "YW-SR-FF-BRZ" || x.BusinessType == "YW-SR-FF-QRZ" ||
                x.BusinessType == "YW-SR-FF-ZD").Sum(y => y.Money ?? 0.00M);
            // InitData filters member types by HotelCode, so this assignment must come before the
            // call below.
            HotelCode = accountsorder.Hotelcode;
            /*******加载会员类型*************/
            InitData(accountsorder.MemberAccNo);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData(string memberAcc)
        {
            var mtypelist = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { HotelCode = HotelCode });
            CardTypeObc = new ObservableCollection<TUMemberType>();
            foreach (var tUMemberType in mtypelist)
            {
                // Types whose SystemDefault is "0" are left out of the choices; the rest are added
                // through Copy().
                if (tUMemberType.SystemDefault != "0")
                    this.CardTypeObc.Add(tUMemberType.Copy());
            }
            // A placeholder with an empty TypeCode always sits at index 0 and is selected when the
            // order has no member account or the member is not found.
            CardTypeObc.Insert(0, new TUMemberType() { TypeName = "无", TypeCode = string.Empty });
            if (string.IsNullOrEmpty(memberAcc))
            {
                selectedType = CardTypeObc[0];
                return;
            }
            var mType = ServiceConnect.UserConnect.SearchUMember(new TUMember() { AccNo = memberAcc }).FirstOrDefault();
            if (mType == null)
            {
                selectedType = CardTypeObc[0];
                return;
            }
            // If no loaded type carries the member's type code, for example one filtered out
            // above, this yields null and nothing is selected.
            selectedType = CardTypeObc.Where(x => x.TypeCode == mType.MemberType).FirstOrDefault();
        }
        
        /// <summary>
        /// 根据会员类型获取打折率
        /// </summary>
        /// <param name="typeCode"></param>
        public bool GetZkByType(string typeCode)
        {
            // Returns true only when the service returns a record with a discount; otherwise the
            // discount resets to 10, meaning no discount, and false is returned.
            bool result = false;
            var zkResult = ServiceConnect.UserConnect.GetMemberInterestModel(new MemberInterestModel()
                                                                                 {TypeCode = typeCode,SiteCode = HotelCode});
            if (zkResult != null && zkResult.Discount != null)
            {
                // The service discount is ten times the scale used here: a Discount of 85 becomes
                // 8.5.
                Ffzk = (zkResult.Discount ?? 0)/10M;
                result = true;
            }
            else
            {
                Ffzk = 10.00M;
            }
            return result;
        }
        /// <summary>
        /// 保存当前房号账务处理
        /// </summary>
        public bool SaveHandle()
        {
            // The discounted charge may not exceed the total, so the amount posted below is zero
            // or negative.
            if (Zhff > TotalFf)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "折后房费不能大于总房费"
                });
                return false;
            }
            //交班编号
            var classNo = ServiceConnect.HotelConnect.SearchHShiftNo(); 
            // The line carries the change rather than the new charge: with a total of 200 and Zhff
            // of 170 it posts Money = -30. The order number is used, falling back to RelaCode when
            // it is null.
            var accountdetail = new THAccounts()
                                    {
                                        Money = Zhff - TotalFf,
                                        No = AccountsOrders.OrderNo??AccountsOrders.RelaCode,
                                        Name = AccName,
                                        RoomNo = AccountsOrders.RoomNo,
                                        BusinessType = Common.Constants.YYXM_SR_FF_FFZK,
                                        BusinessDetail = "房费折扣",
                                        Remark = Remark,
                                        Creater = User.GetUser().UserId,
                                        RoomCode = AccountsOrders.RoomCode,
                                        ArchivesNo = AccountsOrders.ArchivesNo,
                                        Num = 1,
                                        HotelCode = HotelCode,
                                        ClassNo = classNo
                                    };
            try
            {
                // The service answers with a message string that is shown whatever it says; only a
                // value equal to Constants.SUCCESS counts as success.
                var result =ServiceConnect.HotelConnect.TotalFfZkHAccounts(accountdetail);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = result
                });
                if (result.Equals(Common.Constants.SUCCESS))
                {
                    // Sets the same IsVerifyPassword flag that VerifyPasswordVm sets after a
                    // correct password.
                    AccountsOrders.IsVerifyPassword = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Errors from the posting call are logged, shown and reported as false; the
                // shift-number query above runs outside this try.
                log.Error(ex.Message, ex);
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = ex.Message
                });
                return false;
            }
        }
    }
}
