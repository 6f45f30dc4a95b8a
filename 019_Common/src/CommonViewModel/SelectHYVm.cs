/*
 * Shows a page of members to choose from, or takes a member straight from a card reader, and
 * returns the choice as CheckInCustomer items with CustomerType "1". Refresh first reads the
 * HY_HYKRZKZ system constant. A FirstValue of "1" turns search off and leaves the list empty. A
 * missing constant leaves SearchEnable as it was and leaves the list cleared. Otherwise Refresh
 * queries active, valid members, using SearchText as the card number. It keeps only members whose
 * type is among the non-disabled types and replaces CustomerObc in one assignment. ConfirmCommand
 * and the card-read path both send a collection with the "SelectedCustomer" token and then ask
 * SelectCustomer recipients to close.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common.CommonView;
using Common.Event;
using Common.InterfaceFile.Mcard;
using Common.Utils;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Common.CommonViewModel
{
    public class SelectHYVm : BaseViewModel, INotifyPropertyChanged
    {
        private GuestState _guestState;
        public SelectHYVm(GuestState guestState)
        {
            _guestState = guestState;

            // Loads at once with the constant page settings. SearchText is still null at this
            // point, so the first query has no card number filter value.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        public void Refresh(int pageindex, int pagesize)
        {
            // The clear happens before the constant check, so the disabled case and the
            // missing-constant case both end with an empty list.
            CustomerObc.Clear();
            THSysConstant sysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "HY_HYKRZKZ" }).FirstOrDefault();
            if (sysConstant != null)
            {
                // Only the exact value "1" disables search. Any other FirstValue, including null,
                // enables search and runs the query.
                if (sysConstant.FirstValue == "1")
                {
                    SearchEnable = false;
                }
                else
                {
                    SearchEnable = true;
                    // MemberState 1 and IsValid 1 are added to the filter along with the typed
                    // card number, and the paging values come straight from the caller.
                    Page = ServiceConnect.UserConnect.QueryUMemberList(new TUMember { CardNo = SearchText, MemberState = 1, IsValid = 1 },
                     new PageUtil { PageIndex = pageindex, Pagesize = pagesize });
                    var list = Page.List;
                    // Fetched once per Refresh and then matched in memory against each member's
                    // MemberType.
                    var types = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { IsDisable = 0 });
                    // Built apart from the bound list and assigned at the end, so the view gets
                    // one property change instead of one event per added row.
                    ObservableCollection<CheckInCustomer> customers = new ObservableCollection<CheckInCustomer>();

                    foreach (var memberClient in list)
                    {
                        // Group members get the link name as their hotel name. Other members get
                        // the name of their own hotel; HotelName is left unset if that hotel code
                        // is not in the link's hotel list.
                        if (memberClient.TuMember.IsGroup == 1) memberClient.HotelName = LinkUtils.SearchLinkInfo()._link_name;

                        else
                        {
                            var memberHotel = LinkUtils.SearchLinkInfo().Hotels.FirstOrDefault(x => x.hotel_code == memberClient.TuMember.HotelCode);
                            if (memberHotel != null) memberClient.HotelName = memberHotel.name;
                        }
                        CheckInCustomer Customer = new CheckInCustomer();

                        // A member whose MemberType has no non-disabled type entry is skipped
                        // entirely. With several matches, the first TypeName is used.
                        var type = types.Where(x => x.TypeCode == memberClient.TuMember.MemberType).ToList();
                        string typeName = string.Empty;
                        if (type.Any())
                        {
                            typeName = type[0].TypeName;

                            Customer.CustomerType = "1";
                            Customer.MemberType = memberClient.TuMember.MemberType;
                            Customer.CustomerCode = memberClient.TuMember.AccNo;
                            Customer.CardType = typeName;
                            Customer.HotelName = memberClient.HotelName;
                            Customer.CustormerName = memberClient.TuMember.Name;
                            // CustormerOther carries the card number here, and the read-card path
                            // fills it the same way.
                            Customer.CustormerOther = memberClient.TuMember.CardNo;
                            Customer.ArchivesNo = memberClient.TuMember.ArchivesNo;
                            Customer.Mobile = memberClient.TuMember.Tel;
                            // The salesman value is copied into SaleManId in this search path.
                            Customer.SaleManId = memberClient.TuMember.Salesman;
                            Customer.TypeCode = memberClient.TuMember.MemberType;
                            customers.Add(Customer);
                        }
                    }
                    CustomerObc = customers;
                }
            }


        }
        #region

        private RelayCommand _ReadCardCommand;
        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;
        private bool _SearchEnable;
        private string _ReadCardNo;
        private ObservableCollection<CheckInCustomer> _customerObc;
        private ObservableCollection<CheckInCustomer> _selectCustomer;
        private string _searchText;
        private DataPage<MemberAndGuest> _page;
        #endregion
        #region RelayCommand
        /// <summary>
        /// Reads one card and finishes the dialog in a single step, without using the list or
        /// ConfirmCommand.
        /// </summary>
        public ICommand ReadCardCommand
        {
            get { return _ReadCardCommand ?? (_ReadCardCommand = new RelayCommand((param) => ReadCardCom())); }
        }
        private void ReadCardCom()
        {

            // Stops with a message when the card interface file is absent, before any read is
            // tried.
            if (!McardInterface.FileExists())
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.MemberFileNotExists });
                return;
            }
            string errmsg;
            string cardno = McardInterface.ReadCard(out errmsg);
            // Only the exact text Success counts as a good read. Any other errmsg is shown as the
            // message in the else branch.
            if (errmsg.Equals("Success"))
            {
                // Looks members up by card number alone, with no state filter, so the state check
                // below is what rejects lost or cancelled cards. If several members match, the
                // first is used.
                var models = ServiceConnect.UserConnect.SearchUMember(new TUMember { CardNo = cardno });
                if (models.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有会员信息！" });
                    return;
                }
                var member = models.First();
                // A lost or cancelled card (state 2 or 3) shows a warning and the member is not
                // sent back.
                if (member.MemberState == 2 || member.MemberState == 3)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "该会员卡已挂失或者注销！" });
                    return;
                }
                if (member == null)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "没有会员信息！" });
                    return;
                }
                ObservableCollection<CheckInCustomer> customers = new ObservableCollection<CheckInCustomer>();
                CheckInCustomer Customer = new CheckInCustomer();
                if (member.IsGroup == 1)
                {
                    Customer.HotelName = LinkUtils.SearchLinkInfo()._link_name;
                }
                else
                {
                    // As in the search path, an unknown hotel code leaves HotelName unset.
                    var hotel = LinkUtils.SearchLinkInfo().Hotels.FirstOrDefault(x => x.hotel_code == member.HotelCode);
                    if (hotel != null)
                    {
                        Customer.HotelName = hotel.name;
                    }
                }
                // An unknown type leaves typeName empty, so the name below still gets both
                // slashes: guest A and card 1001 give "A//1001".
                var type = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault();
                string typeName = string.Empty;
                if (type != null)
                {
                    typeName = type.TypeName;
                }
                // First throws InvalidOperationException when no guest has the member's archive
                // number.
                var guest = ServiceConnect.UserConnect.SearchUGuest(new TUGuest { ArchivesNo = member.ArchivesNo }).First();
                Customer.CustomerType = "1";
                Customer.MemberType = member.MemberType;
                Customer.CustomerCode = member.AccNo;
                Customer.CardType = typeName;
                // Unlike the search list, the name here combines guest name, type name and card
                // number. Guest A, type Gold and card 1001 give "A/Gold/1001".
                Customer.CustormerName = guest.Name + "/" + typeName + "/" + member.CardNo;
                Customer.CustormerOther = member.CardNo;
                Customer.ArchivesNo = member.ArchivesNo;
                Customer.Mobile = member.Tel;
                Customer.TypeCode = member.MemberType;
                customers.Add(Customer);
                // Sends the one-item collection straight back and then closes, ignoring whatever
                // SelectCustomer holds.
                Messenger.Default.Send((object)customers, "SelectedCustomer");
                Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = errmsg });
            }
        }
        public ICommand SearchCommand
        {
            get { return _SearchCommand ?? (_SearchCommand = new RelayCommand((param) => SearchCom())); }
        }
        private void SearchCom()
        {
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand((param) => ConfirmCom())); }
        }
        private void ConfirmCom()
        {
            // If nothing was bound into SelectCustomer, its getter supplies an empty collection,
            // and that empty collection is what gets sent.
            Messenger.Default.Send((object)SelectCustomer, "SelectedCustomer");
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");

        }
        public ICommand CancleCommand
        {
            get { return _CancleCommand ?? (_CancleCommand = new RelayCommand((param) => CancleCom())); }
        }
        private void CancleCom()
        {
            // Closes without sending anything with the "SelectedCustomer" token.
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }
        #endregion
        #region
        /// <summary>
        /// Set only by Refresh, and only when the HY_HYKRZKZ constant exists, so it keeps its false
        /// default until then.
        /// </summary>
        public bool SearchEnable
        {
            get { return _SearchEnable; }
            set { _SearchEnable = value; RaisePropertyChanged("SearchEnable"); }
        }
        public string ReadCardNo
        {
            get { return _ReadCardNo; }
            set { _ReadCardNo = value; RaisePropertyChanged("ReadCardNo"); }
        }
        /// <summary>
        /// The setter raises a change, which is how Refresh's replacement collection reaches the
        /// view.
        /// </summary>
        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get { return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>()); }
            set { _customerObc = value; RaisePropertyChanged("CustomerObc"); }
        }
        public ObservableCollection<CheckInCustomer> SelectCustomer
        {
            get { return _selectCustomer ?? (_selectCustomer = new ObservableCollection<CheckInCustomer>()); }
            set { _selectCustomer = value; RaisePropertyChanged("SelectCustomer"); }
        }
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; RaisePropertyChanged("SearchText"); }
        }
        public DataPage<MemberAndGuest> Page
        {
            get { return _page ?? (_page = new DataPage<MemberAndGuest>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        #endregion
    }
}
