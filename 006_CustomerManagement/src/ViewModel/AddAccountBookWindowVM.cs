/*
 * Builds a new account book, or edits one, that groups a unit's or an intermediary's unsettled
 * bills under one book code, for a window that binds to the properties and commands below. After
 * construction, a null _thAccountBook means a new book is being made; the two-argument constructor
 * loads an existing book and its bills. SelectUnitCommand picks the customer, SelectAccountCommand
 * adds ticked bills and RemoveCommand takes bills out, and each recomputes Money and Count from
 * SelectedUnSettlementAccountList. ConfirmCommand then writes the book and the bill links through
 * the hotel service, uses the new and removed lists to know which bills changed, and sends the
 * close message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using CustomerManagement.ChildWindow;
using System.Windows.Input;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using Common;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Client.Services;
using System.Windows.Controls;
using MELREVIO.Shared.Utils;
namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 添加账套vm
    /// </summary>
    public class AddAccountBookWindowVM : Common.ViewModelBase.BaseViewModel, INotifyPropertyChanged
    {
        #region 字段
        /// <summary>
        /// 客户类型（1单位，0中介）
        /// </summary>
        public int _type;
        /// <summary>
        /// 账套实体
        /// </summary>
        public THAccountBook _thAccountBook;
        /// <summary>
        /// 选择单位or中介
        /// </summary>
        private Common.Command.RelayCommand _selectUnitCommand;
        /// <summary>
        /// 中介实体
        /// </summary>
        private CheckInCustomer _unitName;
        /// <summary>
        /// 显示名称
        /// </summary>
        private string _name;
        /// <summary>
        /// 选择的未结账单
        /// </summary>
        private ObservableCollection<UnitResultPara> _selectedUnSettlementAccountList;
        /// <summary>
        /// 选择的没有账套编号的账单集合
        /// </summary>
        private ObservableCollection<UnitResultPara> _selectedUnSettlementNewAccountList;
        /// <summary>
        /// 移除账单集合
        /// </summary>
        private ObservableCollection<UnitResultPara> _removeAccList;
        /// <summary>
        /// 选择的未结账单
        /// </summary>
        private UnitResultPara _selectedUnSettlementAccount;
        /// <summary>
        /// 总金额
        /// </summary>
        private string _money;
        /// <summary>
        /// 数量
        /// </summary>
        private string _count;
        /// <summary>
        /// 账套名称
        /// </summary>
        private string _accBookName;
        /// <summary>
        /// 显示编辑控件
        /// </summary>
        private bool _isEnable;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type"></param>
        public AddAccountBookWindowVM(int type)
        {
            // New-book mode: _thAccountBook stays null, which is the test ExecConfirm uses to
            // choose the insert path over the update path.
            _type = type;
            IsEnable = true;
            // Any type other than 1 is labelled as an intermediary here, while the edit
            // constructor and UnitCom act only on 0 for intermediaries.
            if (type == 1)
            {
                Name = "单位:";
            }
            else
            {
                Name = "中介:";
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tHAccountBook"></param>
        /// <param name="type"></param>
        public AddAccountBookWindowVM(THAccountBook tHAccountBook, int type)
        {
            // Edit mode: the bills already linked to this book are fetched by customer code,
            // hotel, business type and book code, and IsEnable false switches off the editing
            // controls bound to it.
            AccBookName = tHAccountBook.AccountBookName;
            UnitInPara unitInPara = new UnitInPara();
            unitInPara.CustomAcc = tHAccountBook.ArchivesNo;
            unitInPara.HotelCode = tHAccountBook.HotelCode;
            IsEnable = false;
            if (type == 1)
            {
                Name = "单位:";
                // The business type string selects unit bills for type 1; type 0 uses the
                // intermediary string below, and any other type leaves it unset.
                unitInPara.BusinessType = "YW-JS-GZ-DW";
                // Single throws unless exactly one protocol unit matches the hotel and archive
                // number, so the window cannot be built for a book with no matching unit or with
                // several.
                var unit = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit
                {
                    HotelCode = tHAccountBook.HotelCode,
                    ArchivesNo = tHAccountBook.ArchivesNo
                }).Single();
                // UnitName's getter creates an empty CheckInCustomer on first read, so these
                // assignments never land on null.
                UnitName.CustomerCode = unit.ArchivesNo;
                UnitName.CustormerName = unit.Name;
            }
            else if (type == 0)
            {
                Name = "中介:";
                unitInPara.BusinessType = "YW-JS-GZ-ZJ";
                // Intermediaries are found with SearchUMediNew here, while ExecConfirm uses
                // SearchUMedi when naming a new book; Single again needs exactly one match.
                var medi = ServiceConnect.UserConnect.SearchUMediNew(new TUMedi
                {
                    HotelCode = tHAccountBook.HotelCode,
                    MediCode = tHAccountBook.ArchivesNo
                }).Single();
                UnitName.CustomerCode = medi.MediCode;
                UnitName.CustormerName = medi.MediName;
            }

            unitInPara.AccountBookCode = tHAccountBook.AccountBookCode;
            // These loaded bills start the main list but sit in neither the new list nor
            // RemoveAccList, so ExecRemove puts them into RemoveAccList when they are taken out.
            SelectedUnSettlementAccountList = ServiceConnect.HotelConnect.SelectUnitSettleAccountList(unitInPara);
            // Money and Count are display strings; for example, bills of 100 and 250.5 give Money
            // "350.5" and Count "2".
            Money = SelectedUnSettlementAccountList.Sum(b => b.Money).ToString();
            Count = SelectedUnSettlementAccountList.Count().ToString();

            _type = type;
            // Storing the book switches ExecConfirm to the edit path; the one-argument constructor
            // never sets it.
            _thAccountBook = tHAccountBook;
        }

        #endregion

        #region 命令

        /// <summary>
        /// 选择单位or公司 命令
        /// </summary>
        public ICommand SelectUnitCommand
        {
            get
            {
                // This relay command is made once and cached, whereas the Prism command getters
                // below build a new instance on every read.
                return _selectUnitCommand ??
                       (_selectUnitCommand = new Common.Command.RelayCommand(param => UnitCom()));
            }
        }
        /// <summary>
        /// 确定命令
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<object> ConfirmCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExecConfirm, CanExecConfirm);
            }
        }

        #endregion

        #region  方法 

        #region 确定按钮
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="o"></param>
        private void ExecConfirm(object o)
        {
            // Edit path order: the book row is updated, then new bills are linked to its code,
            // then removed bills are unlinked; a failing call shows a message and returns before
            // the later steps and before the close message.
            if (_thAccountBook != null)
            {
                // A renamed book or removed bills rewrite the name and the hanging amount; adding
                // bills alone skips this block and writes the amount in the next one.
                if (_thAccountBook.AccountBookName != AccBookName || RemoveAccList.Count > 0)
                {
                    _thAccountBook.AccountBookName = AccBookName;
                    // Convert.ToDecimal parses the Money string with the current culture and gives
                    // 0 when Money is null.
                    _thAccountBook.GuaMoeny = Convert.ToDecimal(Money);
                    if (!ServiceConnect.HotelConnect.UpdateHAccountBook(_thAccountBook))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "更新账套失败！" });
                        return;
                    }
                }
                if (SelectedUnSettlementNewAccountList.Count > 0)
                {
                    // New bills get this book's existing code; the amount is written again only
                    // after that call succeeds.
                    if (!ServiceConnect.HotelConnect.UpdateUnitAccBookCode(SelectedUnSettlementNewAccountList.ToArray(), _thAccountBook.AccountBookCode))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "保存账套失败！" });
                        return;
                    }
                    _thAccountBook.GuaMoeny = Convert.ToDecimal(Money);
                    if (!ServiceConnect.HotelConnect.UpdateHAccountBook(_thAccountBook))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "更新账套失败！" });
                        return;
                    }
                }
                if (RemoveAccList.Count > 0)
                {
                    // Removed bills have their book code cleared; null is passed as the second
                    // argument.
                    if (!ServiceConnect.HotelConnect.UpdateHUnitBookCodeToNull(RemoveAccList.ToArray(), null))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "保存账套失败！" });
                        return;
                    }
                }
                // The second type argument limits delivery to registered recipients of type
                // AddAccountBookWindow.
                Messenger.Default.Send<string, AddAccountBookWindow>("CloseAddAccountBook");
            }
            else
            {
                // Create path: with no bills selected nothing is saved and the window only closes.
                if (SelectedUnSettlementAccountList.Count > 0)
                {
                    THAccountBook tHAccountBook = new THAccountBook();
                    // A fresh book code comes from the serial number service with the ZT constant,
                    // and the same code is later written into each selected bill.
                    string accoutBookCode = ServiceConnect.SerialNoConnect.GetSerialNo(Common.Constants.ZT);//获取账套编号
                    tHAccountBook.AccountBookCode = accoutBookCode;//账套编号
                    // The customer code comes from the first bill alone; ExecSelect opens the bill
                    // dialog for one customer code at a time.
                    tHAccountBook.ArchivesNo = SelectedUnSettlementAccountList.First().CustomAcc;//单位or中介编码
                    tHAccountBook.GuaMoeny = Convert.ToDecimal(Money);//挂账金额
                    tHAccountBook.HotelCode = Common.User.GetHotel().HotelCode;//酒店编码
                    tHAccountBook.Creater = ((THUser)Common.User.GetUser()).UserId;//当前登录用户
                    tHAccountBook.CreateTime = System.DateTime.Now;//当前时间
                    tHAccountBook.CustomeType = _type; //账单类型（1单位，0中介）
                    tHAccountBook.SiteCode = Common.User.GetHotel().HotelCode;//酒店站点编码
                    tHAccountBook.BusinessSource = 1;//1：计算机		2：网络			3：电话 
                    tHAccountBook.State = "0";//无账套编码
                    // When the command parameter is given, its ToString text becomes the book
                    // name; otherwise the name is the customer's name plus a 12-digit yyMMddHHmmss
                    // timestamp, and Single throws unless exactly one customer matches.
                    if (o != null)
                    {
                        tHAccountBook.AccountBookName = o.ToString();
                    }
                    else
                    {
                        if (_type == 1)
                        {
                            tHAccountBook.AccountBookName = ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit()
                            {
                                HotelCode = Common.User.GetHotel().HotelCode,
                                ArchivesNo = tHAccountBook.ArchivesNo
                            }).Single().Name + System.DateTime.Now.ToString("yyMMddHHmmss");
                        }
                        else
                        {
                            tHAccountBook.AccountBookName = ServiceConnect.UserConnect.SearchUMedi(new TUMedi()
                            {
                                HotelCode = Common.User.GetHotel().HotelCode,
                                MediCode = tHAccountBook.ArchivesNo
                            }).Single().MediName + System.DateTime.Now.ToString("yyMMddHHmmss");
                        }
                    }

                    // Bills are linked only after the book row is inserted; a failure in either
                    // step shows a message, and the close message below is still sent.
                    if (!ServiceConnect.HotelConnect.InsertHAccountBook(tHAccountBook))
                    {
                        CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "保存账套失败！" });
                    }
                    else
                    {
                        if (!ServiceConnect.HotelConnect.UpdateUnitAccBookCode(SelectedUnSettlementAccountList.ToArray(), accoutBookCode))
                        {
                            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "保存账套失败！" });
                        }
                    }
                    Messenger.Default.Send<string, AddAccountBookWindow>("CloseAddAccountBook");
                }
                else
                {
                    Messenger.Default.Send<string, AddAccountBookWindow>("CloseAddAccountBook");
                }
            }
        }
        /// <summary>
        /// 是否可以执行确定按钮
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecConfirm(object o)
        {
            return true;
        }
        #endregion

        #region 单位开窗选择查询
        /// <summary>
        /// 单位开窗选择查询
        /// </summary>
        private void UnitCom()
        {
            GuestState guestState = new GuestState();
            // The customer dialog is filtered with state 2 for units and 3 for intermediaries; any
            // other type adds no state.
            if (_type == 1)//单位
            {
                guestState.State = 2;
                guestState.StateList.Add(2);
            }
            else if (_type == 0)//中介
            {
                guestState.State = 3;
                guestState.StateList.Add(3);
            }
            guestState.SelectionMode = SelectionMode.Single;//设置为单选
            Common.CommonView.SelectCustomer com = new Common.CommonView.SelectCustomer(guestState);
            com.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes, so _Customer is read only after the user
            // has finished choosing.
            com.ShowDialog();
            if (com._Customer != null)
            {
                // Each returned customer clears the bill list and both totals and overwrites the
                // code and name, so if several came back the last one would be kept.
                foreach (var model in com._Customer)
                {
                    SelectedUnSettlementAccountList = null;
                    Money = null;
                    Count = null;
                    UnitName.CustormerName = model.CustormerName;
                    UnitName.CustomerCode = model.CustomerCode;
                }
            }
        }
        #endregion

        #region 移除未结账单
        /// <summary>
        /// 移除未结账单命令
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<object> RemoveCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExecRemove, CanExecRemove);
            }
        }
        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="o"></param>
        private void ExecRemove(object o)
        {
            // The parameter must be a UnitResultPara or the cast throws. A bill picked in this
            // session is dropped from the new list; any other bill goes into RemoveAccList, and
            // Money and Count are recalculated here.
            UnitResultPara unitResultPara = (UnitResultPara)o;
            SelectedUnSettlementAccountList.Remove(unitResultPara);
            if (!SelectedUnSettlementNewAccountList.Remove(unitResultPara))
            {
                RemoveAccList.Add(unitResultPara);
            }
            // Example: removing a loaded bill of 100 from bills of 100 and 250.5 leaves Money
            // "250.5" and Count "1", and confirm later clears that bill's book code.
            Money = SelectedUnSettlementAccountList.Sum(b => b.Money).ToString();
            Count = SelectedUnSettlementAccountList.Count.ToString();
        }
        /// <summary>
        /// 是否可以执行移除
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecRemove(object o)
        {
            return true;
        }
        #endregion

        #region 选择账单
        /// <summary>
        /// 选择账单命令
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand<object> SelectAccountCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExecSelect, CanExecSelect);
            }
        }
        /// <summary>
        /// 选择账单
        /// </summary>
        /// <param name="o"></param>
        private void ExecSelect(object o)
        {

            // The command parameter is read as the customer code; null or empty shows a prompt
            // instead of opening the bill dialog.
            string customerCode = o == null ? null : o.ToString();
            if (!string.IsNullOrEmpty(customerCode))
            {
                // GuaAccount receives the customer code and type; after ShowDialog returns, its
                // SelectedList holds the listed bills with their IsChecked flags.
                GuaAccount guaAccount = new GuaAccount(customerCode, _type);
                guaAccount.Owner = System.Windows.Application.Current.MainWindow;
                guaAccount.ShowDialog();
                if (guaAccount.SelectedList != null)
                {

                    // Only the bills ticked in the dialog are kept, and this batch is added to any
                    // earlier batch of new bills.
                    var previousNewList = SelectedUnSettlementNewAccountList;
                    SelectedUnSettlementNewAccountList = guaAccount.SelectedList.Where(b => b.IsChecked).ToObservableCollection();
                    // Compares by Id against the main list and removes matching bills from the new
                    // batch before the merge.
                    foreach (var k in SelectedUnSettlementAccountList)
                    {
                        for (int i = 0; i < SelectedUnSettlementNewAccountList.Count; i++)
                        {
                            var a = SelectedUnSettlementNewAccountList[i];
                            if (k.Id == a.Id)
                            {
                                SelectedUnSettlementNewAccountList.Remove(a);
                            }
                        }
                    }
                    // Union merges by the items' own equality, not by Id. Example: the main list
                    // holds Ids 1 and 2 and bills 2 and 3 are ticked; the Id check leaves 3, so
                    // the main list becomes 1, 2, 3 and the new list becomes the earlier new bills
                    // plus 3.
                    SelectedUnSettlementAccountList = SelectedUnSettlementAccountList.Union(SelectedUnSettlementNewAccountList).ToObservableCollection();
                    // Keeping the earlier batch lets several dialog rounds add up, so confirm
                    // links all of them to the book.
                    SelectedUnSettlementNewAccountList = previousNewList.Union(SelectedUnSettlementNewAccountList).ToObservableCollection();
                    Money = SelectedUnSettlementAccountList.Sum(b => b.Money).ToString(); ;
                    Count = SelectedUnSettlementAccountList.Count.ToString();
                }
            }
            else
            {
                // The prompt names the customer kind: type 1 asks for a unit, any other type for
                // an intermediary.
                if (_type == 1)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请先选择单位！" });
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "请先选择中介！" });
                }

            }
        }
        /// <summary>
        /// 是否可以执行选择账单
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecSelect(object o)
        {
            return true;
        }
        #endregion

        #region 清除客户编码和客户名称
        /// <summary>
        /// 清除客户编码和客户名称
        /// </summary>
        public DelegateCommand UnitClearCommand
        {
            get
            {
                return new DelegateCommand(ExecUnitClearCommand, CanExecUnitClearCommand);
            }
        }
        private bool CanExecUnitClearCommand(object obj)
        {
            return true;
        }
        private void ExecUnitClearCommand(object obj)
        {
            // Setting UnitName to null clears the shown customer; its getter returns a fresh empty
            // CheckInCustomer on the next read.
            UnitName = null;
            SelectedUnSettlementAccountList = null;
            Money = null;
            Count = null;
        }
        #endregion

        #endregion

        #region 实体
        /// <summary>
        /// 单位名称
        /// </summary>
        public CheckInCustomer UnitName
        {
            // Lazy creation keeps UnitName non-null for the constructors and UnitCom, which write
            // its fields directly.
            get { return _unitName ?? (_unitName = new CheckInCustomer()); }
            set
            {
                _unitName = value;
                RaisePropertyChanged("UnitName");
            }
        }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// 选择的未结账单
        /// </summary>
        public ObservableCollection<UnitResultPara> SelectedUnSettlementAccountList
        {
            // The collection getters never return null, so ExecConfirm and ExecSelect read Count
            // and iterate without checks; assigning null only means a new empty list on the next
            // read.
            get { return _selectedUnSettlementAccountList ?? (_selectedUnSettlementAccountList = new ObservableCollection<UnitResultPara>()); }
            set
            {
                _selectedUnSettlementAccountList = value;
                RaisePropertyChanged("SelectedUnSettlementAccountList");
            }
        }
        /// <summary>
        /// 选择的没有账套编码的账单集合
        /// </summary>
        public ObservableCollection<UnitResultPara> SelectedUnSettlementNewAccountList
        {
            get { return _selectedUnSettlementNewAccountList ?? (_selectedUnSettlementNewAccountList = new ObservableCollection<UnitResultPara>()); }
            set
            {
                _selectedUnSettlementNewAccountList = value;
                RaisePropertyChanged("SelectedUnSettlementNewAccountList");
            }
        }
        /// <summary>
        /// 选择的未结账单
        /// </summary>
        public ObservableCollection<UnitResultPara> RemoveAccList
        {
            get { return _removeAccList ?? (_removeAccList = new ObservableCollection<UnitResultPara>()); }
            set
            {
                _removeAccList = value;
                RaisePropertyChanged("RemoveAccList");
            }
        }
        /// <summary>
        /// 选择的未结账单
        /// </summary>
        public UnitResultPara SelectedUnSettlementAccount
        {
            // Like the lists, the selected bill is never null on read; an empty UnitResultPara
            // stands in until one is set.
            get { return _selectedUnSettlementAccount ?? (_selectedUnSettlementAccount = new UnitResultPara()); }
            set
            {
                _selectedUnSettlementAccount = value;
                RaisePropertyChanged("SelectedUnSettlementAccount");
            }
        }
        /// <summary>
        /// 总金额
        /// </summary>
        public string Money
        {
            get { return _money; }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public string Count
        {
            get { return _count; }
            set
            {
                _count = value;
                RaisePropertyChanged("Count");
            }
        }
        /// <summary>
        /// 账套名称
        /// </summary>
        public string AccBookName
        {
            get { return _accBookName; }
            set
            {
                _accBookName = value;
                RaisePropertyChanged("AccBookName");
            }
        }
        /// <summary>
        /// 显示编辑控件
        /// </summary>
        public bool IsEnable
        {
            get { return _isEnable; }
            set
            {
                _isEnable = value;
                RaisePropertyChanged("IsEnable");
            }
        }
        #endregion
    }
}
