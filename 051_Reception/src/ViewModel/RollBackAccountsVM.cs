/*
 * Prepares the account entries of one order that may be rolled back and sends them to the server.
 * The constructor fills the header fields from the chosen order, reads the number of the first
 * shift whose Whether is 0, and keeps only entries with InvoicState "1" recorded on that shift
 * whose merge, split and transfer states are none of "0" and "1". Group orders (GroupMark "1")
 * take their entries from the server, others from the list passed in. SaveRollBackAccounts copies
 * the kept entries into new THAccounts objects and reports whether the server answered SUCCESS.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using Common.ViewModelBase;

namespace Reception.ViewModel
{
    public class RollBackAccountsVM : BaseViewModel
    {

        private ObservableCollection<Accounts> _accounts;
        private AccountsOrder _selectOrders;
        private string _RoomNo;
        private string _Name;
        private string _RoomTypeTitle;

        public RollBackAccountsVM(ObservableCollection<Accounts> accountsList,AccountsOrder Accountsorder)
        {
            // Only the "全部订单" entry skips the TUOrder cast.
            if (Accountsorder.Name == "全部订单")
            {
                this.Name = Accountsorder.Name;
            }
            else
            {
                this.RoomTypeTitle = Accountsorder.RoomTypeTitle;
                this.RoomNo = ((TUOrder)Accountsorder).RoomNo;
                this.Name = Accountsorder.Name;

            }
            this.SelectOrders = Accountsorder;
            AccountsList.Clear();
            THAccounts tHAccounts = new THAccounts();
            tHAccounts.RelaCode = Accountsorder.RelaCode;
            // The shift number is read once and compared with each entry's InvoicShift; entries
            // booked on any other shift are dropped.
            string classno = ServiceConnect.HotelConnect.SearchHShift(new THShift() { Whether = 0 }).FirstOrDefault<THShift>().No;

            if (SelectOrders.GroupMark == "1")
            {
                DataPage<Accounts> dataPage = new DataPage<Accounts>();
                // For group orders the passed list is ignored and entries are read by RelaCode in
                // a single page of up to 10000 rows, so only that many can be considered.
                PageUtil page = new PageUtil(1) { PageIndex = 1, Pagesize = 10000 };
                dataPage = ServiceConnect.HotelConnect.SearchHAccountsPageForCustomerAcc(tHAccounts, page, false);
                // State values other than "0" and "1", null included, pass. Example: MergeState
                // "2", SplitState null and TransferState "3" keep the entry; any of the three
                // equal to "0" or "1" drops it.
                List<Accounts> list = (from p in dataPage.List
                                       where p.InvoicState == "1" && ((THAccounts)p).InvoicShift == classno && ((THAccounts)p).MergeState != "0" &&
                                       ((THAccounts)p).MergeState != "1" && ((THAccounts)p).SplitState != "0" && ((THAccounts)p).SplitState != "1" &&
                                            ((THAccounts)p).TransferState != "0" && ((THAccounts)p).TransferState != "1"
                                       select p).ToList<Accounts>();

                // One SearchHUser call per kept entry, filling InvoicUserName from the user whose
                // UserId is the entry's InvoicCreater.
                list.ForEach(p => p.InvoicUserName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = ((THAccounts)p).InvoicCreater }));//冲销员
                list.ForEach(p =>
                {
                    AccountsList.Add(p);
                });
            }
            else
            {
                // Non-group orders filter the list handed in by the caller, going through the
                // result of its Copy() extension.
                ObservableCollection<Accounts> keySuspend = accountsList.Copy();
                List<Accounts> list = (from p in keySuspend
                                       where p.InvoicState == "1" && ((THAccounts)p).InvoicShift == classno && ((THAccounts)p).MergeState != "0" && ((THAccounts)p).MergeState != "1" && ((THAccounts)p).SplitState != "0" && ((THAccounts)p).SplitState != "1" && ((THAccounts)p).TransferState != "0" && ((THAccounts)p).TransferState != "1"
                                       select p).ToList<Accounts>();
                list.ForEach(p => p.InvoicUserName = ServiceConnect.HotelConnect.SearchHUser(new THUser() { UserId = ((THAccounts)p).InvoicCreater }));//冲销员
                list.ForEach(p =>
                {
                    AccountsList.Add(p);
                });
            }
        }

        /// <summary>
        /// Returns false without any server call when nothing was kept; otherwise true only when
        /// the server's SaveRollBackAccounts returns Constants.SUCCESS.
        /// </summary>
        public bool SaveRollBackAccounts()
        {
            bool result = false;
            if (AccountsList.Count > 0)
            {
                // Each entry is cast to THAccounts and rebuilt field by field, so only the fields
                // listed here reach the server; InvoicUserName and the invoice and state fields
                // used in the filter are not among them.
                THAccounts[] accountsList = new THAccounts[AccountsList.Count];
                int num = 0;
                foreach (Accounts account in AccountsList)
                {
                    accountsList[num++] = new THAccounts
                    {
                        Id = ((THAccounts)account).Id,
                        ArchivesNo = ((THAccounts)account).ArchivesNo,
                        BusinessDetail = ((THAccounts)account).BusinessDetail,
                        BusinessType = ((THAccounts)account).BusinessType,
                        ClassNo = ((THAccounts)account).ClassNo,
                        ConsumeTime = ((THAccounts)account).ConsumeTime,
                        CreateTime = ((THAccounts)account).CreateTime,
                        Creater = ((THAccounts)account).Creater,
                        CustomAccNo = ((THAccounts)account).CustomAccNo,
                        No = ((THAccounts)account).No,
                        Name = ((THAccounts)account).Name,
                        Num = ((THAccounts)account).Num,
                        Page = ((THAccounts)account).Page,
                        PaymentMethod = ((THAccounts)account).PaymentMethod,
                        Red = account.Red,
                        RelaCode = ((THAccounts)account).RelaCode,
                        Money = ((THAccounts)account).Money,
                        Remark = ((THAccounts)account).Remark,
                        RoomNightNo = ((THAccounts)account).RoomNightNo,
                        RoomNo = ((THAccounts)account).RoomNo,
                        SerialNo = ((THAccounts)account).SerialNo,
                        VoucherNo = ((THAccounts)account).VoucherNo,
                        Flag = ((THAccounts)account).Flag,
                        Info = ((THAccounts)account).Info,
                        HUnitAccount = ((THAccounts)account).HUnitAccount,
                        HAccounts_paid = ((THAccounts)account).HAccounts_paid,
                        WarehouseCode = ((THAccounts)account).WarehouseCode,
                        RoomCode = ((THAccounts)account).RoomCode
                    };
                }
                // OrderNo is read by casting SelectOrders to TUOrder, which throws
                // InvalidCastException when the selected order is not a TUOrder.
                TUOrderRela rela = new TUOrderRela
                {
                    RelaCode = SelectOrders.RelaCode,
                    OrderNo = ((TUOrder)SelectOrders).OrderNo
                };
                if (ServiceConnect.HotelConnect.SaveRollBackAccounts(accountsList, rela) == Constants.SUCCESS)
                {
                    result = true;
                }
            }
            return result;
        }

        #region Property

        public ObservableCollection<Accounts> AccountsList
        {
            get
            {
                // Lazily creates the collection, so the constructor's Clear and Add calls work
                // before any list is assigned.
                if (this._accounts == null)
                {
                    this._accounts = new ObservableCollection<Accounts>();
                }
                return this._accounts;
            }
            set
            {
                this._accounts = value;
                base.RaisePropertyChanged("AccountsList");
            }
        }
        public AccountsOrder SelectOrders
        {
            get
            {
                // The getter never returns null; with nothing assigned it creates and keeps an
                // empty AccountsOrder.
                if (this._selectOrders == null)
                {
                    this._selectOrders = new AccountsOrder();
                }
                return this._selectOrders;
            }
            set
            {
                this._selectOrders = value;
                base.RaisePropertyChanged("SelectOrders");
            }
        }
        #endregion

        public string RoomNo
        {
            get
            {
                return this._RoomNo;
            }
            set
            {
                this._RoomNo = value;
                base.RaisePropertyChanged("RoomNo");
            }
        }

       

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                base.RaisePropertyChanged("Name");
            }
        }

        public string RoomTypeTitle
        {
            get
            {
                return this._RoomTypeTitle;
            }
            set
            {
                this._RoomTypeTitle = value;
                base.RaisePropertyChanged("RoomTypeTitle");
            }
        }
    }
}
