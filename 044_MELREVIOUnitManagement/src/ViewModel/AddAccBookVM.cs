/*
 * Backs a dialog that creates a new account book for a unit or edits an existing one. It holds the
 * book, the unit accounts attached to it, and their count and total. The constructor fixes the
 * mode, and in edit mode Init loads the book's current accounts from the server. SelectUnit picks
 * the unit through a customer dialog and clears any earlier picks; SelectAccount then requires
 * that unit, opens the account picker and merges its result into listAddUnitAcc, which is
 * republished as UnitAccList. Save validates, builds a fresh HAccountBook and sends it with the
 * lists to the add or edit service call, returning that call's message string.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.UnitManagement.ChildWindow;
using MELREVIO.UnitManagement.ServerConnect;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.UnitManagement.ViewModel
{
    public class AddAccBookVM : BaseViewModel
    {
        #region Xaml绑定
        /// <summary>
        /// Set only by the constructor; it chooses the edit or add path in Init, Save and
        /// SelectAccount.
        /// </summary>
        public bool _isEdit;
        private RelayCommand _SelectUnitComm;
        private RelayCommand _SelectAccountComm;

        /// <summary>
        /// Set only by SelectUnit; in add mode Save and SelectAccount read its ArchivesNo, so a
        /// unit must be picked through SelectUnit first.
        /// </summary>
        private SelectProtocolUnitModel _ProUnit;
        public SelectProtocolUnitModel ProUnit
        {
            get { return _ProUnit; }
            set { _ProUnit = value; RaisePropertyChanged("ProUnit"); }
        }

        /// <summary>
        /// Created on first read, so readers never get null, even after SelectUnit assigns null;
        /// the setter replaces the whole collection, which is how changes reach the binding.
        /// </summary>
        private ObservableCollection<HUnitAccount> _UnitAccList;
        public ObservableCollection<HUnitAccount> UnitAccList
        {
            get
            {
                if (_UnitAccList == null)
                {
                    _UnitAccList = new ObservableCollection<HUnitAccount>();
                }
                return _UnitAccList;
            }
            set
            {
                _UnitAccList = value;
                RaisePropertyChanged("UnitAccList");
            }
        }

        /// <summary>
        /// Handed to the account picker and to EditAccountBook; SelectAccount takes back out any
        /// picked account that still carries an account book code.
        /// </summary>
        private ObservableCollection<HUnitAccount> _RemoveUnitAccList;
        public ObservableCollection<HUnitAccount> RemoveUnitAccList
        {
            get
            {
                if (_RemoveUnitAccList == null)
                {
                    _RemoveUnitAccList = new ObservableCollection<HUnitAccount>();
                }
                return _RemoveUnitAccList;
            }
            set
            {
                _RemoveUnitAccList = value;
                RaisePropertyChanged("RemoveUnitAccList");
            }
        }

        private HUnitAccount _UnitAccItem;
        public HUnitAccount UnitAccItem
        {
            get
            {
                if (_UnitAccItem == null)
                {
                    _UnitAccItem = new HUnitAccount();
                }
                return _UnitAccItem;
            }
            set { _UnitAccItem = value; RaisePropertyChanged("UnitAccItem"); }
        }

        private HAccountBook _HAccountBookModel;
        public HAccountBook HAccountBookModel
        {
            get
            {
                if (_HAccountBookModel == null)
                {
                    _HAccountBookModel = new HAccountBook();
                }
                return _HAccountBookModel;
            }
            set { _HAccountBookModel = value; RaisePropertyChanged("HAccountBookModel"); }
        }

        private int _UnitAccNum;
        public int UnitAccNum
        {
            get { return _UnitAccNum; }
            set { _UnitAccNum = value; RaisePropertyChanged("UnitAccNum"); }
        }

        private decimal? _TotalMoney;
        public decimal? TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; RaisePropertyChanged("TotalMoney"); }
        }

        /// <summary>
        /// Inverse of the edit flag: true when adding, false when editing.
        /// </summary>
        private bool _IsEnabled;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; RaisePropertyChanged("IsEnabled"); }
        }


        #endregion

        #region 实现方法

        /// <summary>
        /// Working list behind UnitAccList; null means nothing has been picked since the last unit
        /// choice, which sends SelectAccount down its first-selection branch.
        /// </summary>
        public List<HUnitAccount> listAddUnitAcc = new List<HUnitAccount>();

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="isEdit"></param>
        /// <param name="book"></param>
        public AddAccBookVM(bool isEdit, HAccountBook book)
        {
            _isEdit = isEdit;
            //编辑
            if (_isEdit)
            {
                IsEnabled = false;
            }
            else
            {
                IsEnabled = true;
            }
            // Must be assigned before Init, which reads its AccountBookCode; a null book is
            // replaced by an empty one on first read.
            HAccountBookModel = book;
            Init();
        }

        /// <summary>
        /// 保存账本
        /// </summary>
        /// <returns></returns>
        public string Save()
        {
            // A null or empty unit name stops the save before any service call and returns the
            // message for the view to show.
            if (HAccountBookModel.UnitName == "" || HAccountBookModel.UnitName == null)
            {
                return "请选择单位!";
            }

            string result = "";
            HAccountBook book = new HAccountBook();
            if (HAccountBookModel.AccountBookName != null && HAccountBookModel.AccountBookName != "")
            {
                book.AccountBookName = HAccountBookModel.AccountBookName.Trim();
            }
            else
            {
                // Without a typed name, the name is the unit name followed by a twelve-digit
                // yyMMddHHmmss timestamp, so unit "A" gives "A" plus twelve digits; Trim strips
                // only the outer ends of that joined text.
                book.AccountBookName = (HAccountBookModel.UnitName+DateTime.Now.ToString("yyMMddHHmmss")).Trim();
            }
            book.GuaMoeny = TotalMoney;
            if (_isEdit)
            {
                //编辑账本
                book.AccountBookCode = HAccountBookModel.AccountBookCode;
                book.Id = HAccountBookModel.Id;

                // Editing sends the kept accounts and the removed ones together; unlike adding, an
                // empty account list is allowed here.
                result = ServiceConnect.EditAccountBook(book, UnitAccList.ToList(), RemoveUnitAccList.ToList());                
            }
            else
            {
                //添加账本
                if (UnitAccList.Count <= 0)
                {
                    return "请添加至少一条账务!";
                }
                // Adding stamps the creator, hotel, site and business source from the current
                // stock user, and takes the archive number from ProUnit rather than from
                // HAccountBookModel.
                book.ArchivesNo = ProUnit.ArchivesNo;
                //散客类型
                book.CustomeType = 1;
                //状态
                book.State = "0";
                //操作人
                book.Creater = StockUsers.GetStockUser().UserId;
                //酒店code
                book.HotelCode = StockUsers.GetStockUser().HotelCode;
                //站点code
                book.SiteCode = StockUsers.GetStockUser().SiteCode;
                //PMS系统编码
                book.BusinessSource = StockUsers.GetStockUser().BusinessSource;

                // The returned string is passed straight back to the caller, whatever it contains.
                result = ServiceConnect.AddAccountBook(book, UnitAccList.ToList());
            }
            return result;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            //编辑获取账本信息
            if (_isEdit)
            {
                // Queries the accounts filed under this book for the user's hotel, restricted to a
                // fixed business type.
                HUnitAccount hUAcc = new HUnitAccount();
                hUAcc.AccountBookCode = HAccountBookModel.AccountBookCode;
                //酒店code
                hUAcc.HotelCode = StockUsers.GetStockUser().HotelCode;
                hUAcc.BusinessType = "YW-JS-GZ-DW";

                UnitAccList = ServiceConnect.SelectUnitAcc(hUAcc);
                // Copies the loaded accounts into the working list, so later picks merge with them
                // instead of replacing them; count and total come from the same list, and an empty
                // one gives zero.
                listAddUnitAcc = UnitAccList.ToList();
                UnitAccNum = UnitAccList.Count;
                TotalMoney = UnitAccList.Sum(x => x.Money);
            }
        }

        #endregion

        #region 界面动作

        /// <summary>
        /// 选择单位
        /// </summary>
        public ICommand SelectUnitComm
        {
            get { return _SelectUnitComm ?? (_SelectUnitComm = new RelayCommand(param => SelectUnit())); }
        }
        public void SelectUnit()
        {
            // ShowDialog blocks until the picker closes; a null _Customer means nothing was chosen
            // and the current selection stays.
            SelectCustomer window = new SelectCustomer(new GuestState() { State = 2, StateList = { 2 }, UseType = 0 });
            window.ShowDialog();
            if (window != null && window._Customer != null)
            {
                //选中操作                
                CheckInCustomer model = window._Customer;

                // The accounts belong to the previous unit, so both lists are cleared; the
                // UnitAccList getter then yields a fresh empty collection.
                UnitAccList = null;
                listAddUnitAcc = null;

                ProUnit = new SelectProtocolUnitModel() { Name = model.CustormerName, ArchivesNo = model.ArchivesNo};

                // Copying the name into the book is what unlocks SelectAccount and Save.
                HAccountBookModel.UnitName = ProUnit.Name;
            }
        }

        /// <summary>
        /// 选择账务
        /// </summary>
        public ICommand SelectAccountComm
        {
            get { return _SelectAccountComm ?? (_SelectAccountComm = new RelayCommand(param => SelectAccount())); }
        }
        public void SelectAccount()
        {
            //选择账务
            if (HAccountBookModel.UnitName == null || HAccountBookModel.UnitName == "")
            {
                NotificationShow.ShowWarningBox("请先选择单位");
                return;
            }

            // In edit mode the archive number comes from the loaded book, because ProUnit is only
            // set by SelectUnit; the removed accounts go to the picker as well.
            SelectAcc select = new SelectAcc(_isEdit ? HAccountBookModel.ArchivesNo : ProUnit.ArchivesNo, RemoveUnitAccList.ToList());
            select.ShowDialog();
            // Only a Flag of 1 from the picker's view model applies its RetItemList; any other
            // value leaves the lists untouched.
            if (select._vm.Flag == 1)
            {
                ObservableCollection<HUnitAccount> selectList = select._vm.RetItemList;

                //处理列表数据
                if (listAddUnitAcc != null)
                {
                    //已有选择
                    foreach (var item in selectList)
                    {
                        // Merges by Id: with Ids 1 and 2 already listed and 2 and 3 returned, only
                        // 3 is appended, giving three entries. On a first selection the returned
                        // list is copied whole, with no duplicate check.
                        if (listAddUnitAcc.Where(cc=>cc.Id==item.Id).Count() <= 0)
                        {
                            listAddUnitAcc.Add(item);

                            //从已移除的账务中删除账务
                            if (item.AccountBookCode != null && item.AccountBookCode != "")
                            {
                                // An account with a book code was attached to a book before;
                                // picking it again unchecks it and drops it from the removed list,
                                // so Save no longer sends it as removed.
                                item.IsChecked = false;
                                RemoveUnitAccList.Remove(item);
                            }
                        }
                    }
                }
                else
                {
                    //第一次选择
                    listAddUnitAcc = selectList.ToList();
                }

                //绑定待挂账账务
                UnitAccList = listAddUnitAcc.ToObservableCollection();
                // Count and total are recomputed from the full rebuilt list after every accepted
                // pick.
                UnitAccNum = UnitAccList.Count;
                TotalMoney = UnitAccList.Sum(x => x.Money);
            }
        }

        #endregion
    }
}
