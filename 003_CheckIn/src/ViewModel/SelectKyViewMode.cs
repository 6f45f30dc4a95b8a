/*
 * Lets the user pick a customer from one of three sources: members, protocol units and media. The
 * GuestState passed in sets the starting source. Setting a source flag to true queries the
 * service, refills CustomerObc with CheckInCustomer rows and drops the current selection. A change
 * to SearchText reruns the query for the active source, checked in member, unit, media order.
 * Picking a row sets CanSave, and isEnable reads "Visible" for members and "Hidden" for the other
 * two sources.
 */
using Common.Command;
using MELREVIO.Client.Services;
using MELREVIO.MemberManagement;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model;
using Model.Common;
using Model.UserModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;

namespace CheckIn.ViewModel
{
    /// <summary>
    /// Each row's CustomerType records its source: "1" for a member, "2" for a unit, "3" for media.
    /// </summary>
    public class SelectKyViewMode:BaseViewModel
    {
        private GuestState _guestState;
        /// <summary>
        /// State 1 starts on members, 2 on units and 3 on media. The flag set to true runs its
        /// query first; the later false assignments run no query. Any other state runs no query but
        /// leaves _memberRad at its initial true, so a later SearchText change queries members.
        /// IsVisible is set true for state 1 and for unrecognised states.
        /// </summary>
        public SelectKyViewMode(GuestState guestState)
        {
            _guestState = guestState;
            if (guestState.State == 1)
            {
                this.MemberRad = true;
                this.UnitRad = false;
                this.MediRad = false;
                this.IsVisible = true;
            }
            else if (guestState.State == 2)
            {
                this.UnitRad = true;
                this.MemberRad = false;
                this.MediRad = false;
            }
            else if (guestState.State == 3)
            {
                this.UnitRad = false;
                this.MediRad = true;
                this.MemberRad = false;
            }
            else
            {
                this.IsVisible=true;
            }
        }
        /// <summary>
        /// 是否可进行下一步
        /// </summary>
        public bool CanSave
        {
            // Set only by the SelectCustomer setter; the source setters clear the selection field
            // directly, which leaves CanSave unchanged.
            get { return _canSave; }
            set { _canSave = value; RaisePropertyChanged("CanSave"); }
        }
        private bool _canSave;

        /// <summary>
        /// 是否选择
        /// </summary>
        private bool _memberRad = true;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool MemberRad
        {
            get { return _memberRad; }
            set
            {
                _memberRad = value;
                RaisePropertyChanged("MemberRad");
                // Only a true value queries, always starting at page 1 with 20 rows; the selection
                // field is cleared without a change notification.
                if (_memberRad)
                {
                    this.GetMember(1, 20);
                    _selectCustomer = null;
                }
            }
        }

        private string _isEnable = "Visible";
        public string isEnable
        { 
            get { return _isEnable; }
            set { this._isEnable = value; RaisePropertyChanged("isEnable"); }
        }
        private bool _unitRad;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool UnitRad
        {
            get { return _unitRad; }
            set 
            { 
                _unitRad = value;
                RaisePropertyChanged("UnitRad");
                if (UnitRad)
                {
                    this.GetUnit();
                    _selectCustomer = null;
                }
            }
        }

        private bool _mediRad;
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool MediRad
        {
            get { return _mediRad; }
            set
            {
                _mediRad = value;
                RaisePropertyChanged("MediRad");
                if (MediRad)
                {
                    GetMedi();
                    _selectCustomer = null;
                }
            }
        }

        /// <summary>
        /// 显示的
        /// </summary>
        public DataPage<MemberAndGuest> Page
        {
            // Created lazily so bindings can read a page before the first member query.
            get { if (_page == null)
                {
                    _page = new DataPage<MemberAndGuest>();
                }
                return _page; 
            }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        private DataPage<MemberAndGuest> _page;

        /// <summary>
        /// 生日显示与否
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; RaisePropertyChanged("IsVisible"); }
        }
        private bool _isVisible;

        #region 常客账户
        /// <summary>
        /// 会员显示内容集合
        /// </summary>
        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get
            {
                if (_customerObc == null)
                {
                    _customerObc = new ObservableCollection<CheckInCustomer>();
                }
                return _customerObc;
            }
            set { _customerObc = value; RaisePropertyChanged("CustomerObc"); }
        }
        private ObservableCollection<CheckInCustomer> _customerObc;

        public CheckInCustomer SelectCustomer
        {
            get
            {
                // The getter never returns null, because a null selection is replaced by an empty
                // CheckInCustomer.
                if (_selectCustomer == null)
                {
                    _selectCustomer = new CheckInCustomer();
                }
                return _selectCustomer;
            }
            // CanSave follows the value passed in, so assigning null disables the next step even
            // though the getter then returns an empty customer.
            set { _selectCustomer = value; RaisePropertyChanged("SelectCustomer"); CanSave = _selectCustomer != null; }
        }
        private CheckInCustomer _selectCustomer;


        /// <summary>
        /// 给远程传递的查询条件
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
                // Every change, including each keystroke when bound that way, triggers a full
                // service query for the active source.
                if (this.MemberRad)
                {
                    GetMember(1,20);
                }
                else if (this.UnitRad)
                {
                    this.GetUnit();
                }
                else if (this.MediRad)
                {
                    this.GetMedi();
                }
            }
        }
        private string _searchText;

        /// <summary>
        /// 查询会员事件处理
        /// </summary>
        public void GetMember(int pageinext,int pagesize)
        {
            // Clears the rows, then queries valid members whose card number matches the search
            // text on the requested page. The enabled member types are fetched once per call and
            // used to label each row.
            isEnable = "Visible";
            this.CustomerObc.Clear();
            // PageUtil is constructed with 1 and then overwritten with the requested index and
            // size.
            PageUtil pageUtil = new PageUtil(1);pageUtil.PageIndex = pageinext;
            pageUtil.Pagesize = pagesize;
            this.Page = ServiceConnect.UserConnect.QueryUMemberList(new TUMember { CardNo = this.SearchText, MemberState = (short)MemberState.有效 }, pageUtil);
            ObservableCollection<MemberAndGuest> memberList = this.Page.List;
            var memberTypeRulls = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType() { IsDisable = (short?)DisEnableState.启用 });
            foreach (MemberAndGuest memberClient in memberList)
            {
                CheckInCustomer customer = new CheckInCustomer();
                // Label example: name A, type name Gold and card 001 give A/(Gold001); with no
                // matching type the label is A/(001). If several types share the code, the first
                // one is used.
                List<TUMemberType> memberType = memberTypeRulls.Where(x => x.TypeCode == memberClient.TuMember.MemberType).ToList();
                string cardTypeBarInfo = string.Empty;
                if (memberType.Any())
                {
                    cardTypeBarInfo = "(" + memberType[0].TypeName + memberClient.TuMember.CardNo + ")";
                }
                else
                {
                    cardTypeBarInfo = "(" + memberClient.TuMember.CardNo + ")";
                }
                customer.CustomerType = "1";
                customer.MemberType = memberClient.TuMember.MemberType;
                // The member's account number becomes the customer code, while the card number
                // goes to CustormerOther.
                customer.CustomerCode = memberClient.TuMember.AccNo;
                customer.CustormerName = memberClient.TuMember.Name + "/" + cardTypeBarInfo;
                customer.CustormerOther = memberClient.TuMember.CardNo;
                customer.ArchivesNo = memberClient.TuMember.ArchivesNo;
                CustomerObc.Add(customer);
            }
        }

        /// <summary>
        /// 查询单位
        /// </summary>
        private void GetUnit()
        {
            // Filters enabled protocol units by Spell from the search text. With IsGz the filter's
            // AttachAmount is set to 0, and the hotel code is added only when GuestState supplies
            // one.
            isEnable = "Hidden";
            this.CustomerObc.Clear();
            TUProtocolUnit vendorModel = new TUProtocolUnit();
            vendorModel.Spell = this.SearchText;
            vendorModel.IsDisable = (short?)DisEnableState.启用;
            if (_guestState.IsGz)
            {
                vendorModel.AttachAmount = 0;
            }
            if (!string.IsNullOrEmpty(_guestState.HotelCode))
            {
                vendorModel.HotelCode = _guestState.HotelCode;
            }
            var dtCompany = ServiceConnect.UserConnect.SearchUProtocolUnit(vendorModel);
            foreach (var item in dtCompany)
            {
                CheckInCustomer customer = new CheckInCustomer();
                customer.CustomerType = "2";
                // Units are keyed by archives number, and each row carries the unit's standard and
                // attach amount, with contact name and mobile joined by a slash.
                customer.CustomerCode = item.ArchivesNo;
                customer.CustormerName = item.Name;
                customer.CustormerOther = item.Linkman + "/" + item.Mobile;
                customer.StandardCode = item.Standard;
                customer.AttachAmount = item.AttachAmount;
                CustomerObc.Add(customer);
            }
        }

        /// <summary>
        /// 查询媒体
        /// </summary>
        private void GetMedi()
        {
            // Works like GetUnit but for media, filtering by MediName; the media code is the key
            // and the media name fills both CustormerName and CustormerOther.
            isEnable = "Hidden";
            this.CustomerObc.Clear();
            TUMedi vendorModel = new TUMedi();
            vendorModel.MediName = this.SearchText;
            vendorModel.IsDisable = (short?)DisEnableState.启用;
            if (_guestState.IsGz)
            {
                vendorModel.AttachAmount = 0;
            }
            if (!string.IsNullOrEmpty(_guestState.HotelCode))
            {
                vendorModel.HotelCode = _guestState.HotelCode;
            }
            var medis = ServiceConnect.UserConnect.SearchUMedi(vendorModel);
            foreach (var item in medis)
            {
                CheckInCustomer customer = new CheckInCustomer();
                customer.CustomerType = "3";
                customer.CustomerCode = item.MediCode;
                customer.CustormerName = item.MediName;
                customer.CustormerOther = item.MediName;
                customer.StandardCode = item.Standard;
                customer.AttachAmount = item.AttachAmount;
                CustomerObc.Add(customer);
            }
        }
        #endregion

    }
}
