/*
 * Builds the recipient list for a bulk SMS and sends it. The constructor loads a snapshot of
 * members with MemberState 1, and later additions to AllMemberList are drawn from that snapshot.
 * The selection command adds entries to CustomerList and adds or removes the matching TUMember
 * records in AllMemberList; the close command reverses one entry. Each of these paths that changes
 * AllMemberList then resets CountMember from it. Choosing a template fills SmsContent and the
 * segment count, and the send command checks the input, builds a MessBodyInfo and posts it
 * together with AllMemberList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.CommonView;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.UserModels;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewModel.Sms;
using GalaSoft.MvvmLight.Messaging;


namespace SmsManagement.ViewModel
{
    public class MassSmsVm : BaseViewModel
    {
        #region 客户类型
        /// <summary>
        /// The numeric values come from the string parameter of SelectCustomerCommand: 会员 is 1, so
        /// 单位, 中介 and 会员类型 follow as 2, 3 and 4.
        /// </summary>
        private enum CustomerTypeEnum
        {
            会员 = 1,
            单位,
            中介,
            会员类型
        }
        #endregion
        /// <summary>
        /// Snapshot of active members, loaded once in the constructor. Recipient lists are filtered
        /// against it and members are added from it, so a member missing here can never be added as
        /// a recipient.
        /// </summary>
        private ObservableCollection<TUMember> allmemberlist;
        public MassSmsVm()
        {
            allmemberlist = ServiceConnect.UserConnect.SearchUMember(new TUMember
            {
                MemberState = 1
            });
        }

        #region 选择买家Command

        /// <summary>
        /// A new command object is created on every read of the property, so the view gets
        /// whichever instance it reads at binding time.
        /// </summary>
        public DelegateCommand<object> SelectCustomerCommand
        {
            get { return new DelegateCommand<object>(ExecSelectCustomer, CanExecSelectCustomer); }
        }

        private void ExecSelectCustomer(object o)
        {
            // The parameter must be a numeric string; a null or non-numeric value makes the
            // conversion or the cast throw.
            int type = Convert.ToInt32((string)o);
            switch (type)
            {
                case (int)CustomerTypeEnum.会员:
                    // A marker entry stands for the whole member base. The close command
                    // recognises it by CustomerType "1" and clears CustomerList when it is
                    // removed.
                    CustomerList.Add(new MarketingCustomerModel
                    {
                        CustomerCode = "allmember",
                        CustormerName = "所有会员",
                        CustomerType = "1"
                    });
                    // Merges the full snapshot into the current recipients, so members already
                    // added one by one or by type stay in the list.
                    AllMemberList = AllMemberList.Union(allmemberlist).Distinct().ToList();

                    // Entries of type "4" are exclusions. Each of their codes is an account number
                    // that is filtered out again after the merge, so an exclusion still holds
                    // after "all members" is added.
                    if (CustomerList.ToList().FindAll(cc => cc.CustomerType == "4") != null)
                    {
                        List<MarketingCustomerModel> result =  CustomerList.ToList().FindAll(cc => cc.CustomerType == "4");
                        result.ForEach(a => AllMemberList = AllMemberList.Where(cc => cc.AccNo != a.CustomerCode).ToList());
                    } 
                    CountMember = AllMemberList.Count;
                    break;
                case (int)CustomerTypeEnum.单位:
                    // The first argument is the dialog state and the last is the CustomerType
                    // stored in CustomerList. For example, 单位 opens the dialog with state 1 and
                    // stores its picks as type "3".
                    GetCustomer(1, 0, "3");
                    break;
                case (int)CustomerTypeEnum.中介:
                    GetCustomer(4, 0, "2");
                    break;
                case (int)CustomerTypeEnum.会员类型:
                    // Colour 1 makes every pick an exclusion: in GetMemberCount those accounts are
                    // removed from the recipients instead of added.
                    GetCustomer(4, 1, "4");
                    break;
            }
        }

        /// <summary>
        /// Branches on the picked item's own CustomerType, not on the list type stored by
        /// GetCustomer. With "4", code is a member type and all snapshot members of that type are
        /// added. With "1", code is one account. With colour 1, code is an account to drop.
        /// </summary>
        private void GetMemberCount(string code,string tel, int color, string type)
        {
            if (type == "4")
            {
                List<TUMember> tList = allmemberlist.Where(cc => cc.MemberType == code).ToList();
                tList.ForEach(cc =>
                                  {
                                      // Skips accounts already present, so picking a type that
                                      // overlaps earlier choices adds each member at most once.
                                      if (!AllMemberList.Select(a => a.AccNo).ToList().Contains(cc.AccNo))
                                      {
                                          AllMemberList.Add(cc);
                                      }
                                  }
                    );
                if (CustomerList.ToList().FindAll(cc => cc.CustomerType == "4") != null)
                {
                    List<MarketingCustomerModel> result = CustomerList.ToList().FindAll(cc => cc.CustomerType == "4");
                    result.ForEach(a => AllMemberList = AllMemberList.Where(cc => cc.AccNo != a.CustomerCode).ToList());
                }
                CountMember = AllMemberList.Count;
            }
            // Adds a single member chosen individually; color 1 marks an exclusion and is handled
            // below instead. Find returns null when the account is not in the active snapshot, and
            // then nothing is added.
            if (type == "1" && color != 1)
            {
                TUMember found = allmemberlist.ToList().Find(cc => cc.AccNo == code);
                if (found != null && AllMemberList.ToList().Where(c => c.AccNo == code).Count() <= 0)
                {
                    AllMemberList.Add(found);
                }
                if (CustomerList.ToList().FindAll(cc => cc.CustomerType == "4") != null)
                {
                    List<MarketingCustomerModel> result = CustomerList.ToList().FindAll(cc => cc.CustomerType == "4");
                    result.ForEach(a => AllMemberList = AllMemberList.Where(cc => cc.AccNo != a.CustomerCode).ToList());
                }
                CountMember = AllMemberList.Count;
            }
            // Runs after the type-"4" branch as well, so an exclusion pick whose item type is "4"
            // also removes any recipient whose AccNo equals its code.
            if (color == 1)
            {
                AllMemberList = AllMemberList.Where(ss => ss.AccNo != code).ToList();
                CountMember = AllMemberList.Count;
            }
        }

        private void GetCustomer(int state, int color, string type)
        {
            // The dialog is limited to the one state passed in and allows several customers to be
            // picked at once.
            GuestState gss = new GuestState()
            {
                State = state,
                SelectionMode = System.Windows.Controls.SelectionMode.Extended,
                StateList = {state},
            };
            SelectCustomer g = new SelectCustomer(gss);
            g.Owner = System.Windows.Application.Current.MainWindow;
            // Blocks until the dialog closes; _Customer then holds the picks, or is null if
            // nothing was returned.
            g.ShowDialog();
            if (g != null && g._Customer != null)
            {
                foreach (CheckInCustomer item in g._Customer)
                {
                    // Customers already in CustomerList are skipped entirely, so picking them a
                    // second time neither duplicates the entry nor changes recipients.
                    MarketingCustomerModel mc = CustomerList.FirstOrDefault(x => x.CustomerCode == item.CustomerCode);
                    if (mc == null)
                    {
                        CustomerList.Add(new MarketingCustomerModel
                        {
                            CustomerCode = item.CustomerCode,
                            CustormerName = item.CustormerName,
                            CustomerType = type,
                            ColorFlag = color
                        });
                        GetMemberCount(item.CustomerCode, item.Mobile, color, item.CustomerType);
                    }
                }
            }
        }

        private bool CanExecSelectCustomer(object o)
        {
            return true;
        }

        #endregion

        #region 删除Command

        public DelegateCommand<object> CloseCommand
        {
            get { return new DelegateCommand<object>(ExecCloseCommand, CanExecCloseCommand); }
        }

        private bool CanExecCloseCommand(object obj)
        {
            return true;
        }

        private void ExecCloseCommand(object obj)
        {
            // The parameter is the CustomerCode of the entry whose close button was pressed.
            string customCode = obj.ToString();
            MarketingCustomerModel deleteItem = CustomerList.FirstOrDefault(x => x.CustomerCode == customCode);
            CustomerList.Remove(deleteItem);
            // Removing "all members" subtracts every snapshot account from the recipients and
            // empties CustomerList, which also drops the type and exclusion entries that depended
            // on it.
            if (deleteItem.CustomerType == "1")
            {
                List<string> accList = allmemberlist.Select(cc => cc.AccNo).ToList();
                AllMemberList = AllMemberList.Where(cc => !accList.Contains(cc.AccNo)).ToList();
                CountMember = AllMemberList.Count;
                CustomerList.Clear();
            }
            // Removes a single account only when no "all members" entry remains and no type-"3"
            // entry whose code equals that member's MemberType is still in CustomerList. Example:
            // account A of type VIP stays while a VIP entry exists.
            if (deleteItem.CustomerType == "2")
            {
                if (CustomerList.ToList().Find(cc => cc.CustomerType == "1") == null)
                {
                    // The type is null when this member is not currently a recipient, e.g. one
                    // missing from the startup snapshot.
                    string type = AllMemberList.Where(bc => bc.AccNo == deleteItem.CustomerCode).FirstOrDefault()?.MemberType;

                    // If the type lookup returned null, no entry's code equals it (assuming no
                    // entry has a null code), so the account is removed.
                    if (CustomerList.ToList().Find(cc => cc.CustomerCode == type) == null)
                    {
                        AllMemberList = AllMemberList.Where(cc => cc.AccNo != deleteItem.CustomerCode).ToList();
                        CountMember = AllMemberList.Count;
                    }
                }
            }
            if (deleteItem.CustomerType == "3")
            {
                // Drops every recipient of that member type unless "all members" still covers
                // them.
                if (CustomerList.ToList().Find(cc => cc.CustomerType == "1") == null)
                {
                    AllMemberList = AllMemberList.Where(cc => cc.MemberType != deleteItem.CustomerCode).ToList();
                    CountMember = AllMemberList.Count;
                }
            }
            if (deleteItem.CustomerType == "4")
            {
                // When only exclusions remain there are no positive selections, so the recipient
                // list is emptied and the rest is skipped.
                if (CustomerList.ToList().FindAll(cc => cc.CustomerType != "4").Count() == 0)
                {
                    AllMemberList.Clear();
                    CountMember = AllMemberList.Count;
                    return;
                }
                // Deleting an exclusion re-adds the account only if it is missing and still
                // covered. Coverage is every snapshot member when "all members" is selected;
                // otherwise it is the members of the type-"3" groups.
                if (AllMemberList.Find(cc=>cc.AccNo == deleteItem.CustomerCode) == null)
                {
                    List<TUMember> list = new List<TUMember>();
                    CustomerList.ToList().FindAll(cc => cc.CustomerType == "3").ForEach(s => list.AddRange(allmemberlist.ToList().FindAll(cc => cc.MemberType == s.CustomerCode)));
                    if (CustomerList.ToList().FindAll(cc => cc.CustomerType == "1").Count() != 0)
                    {
                        list = allmemberlist.ToList();

                    }
                    if (list.Find(c => c.AccNo == deleteItem.CustomerCode) != null)
                    {
                        AllMemberList.Add(allmemberlist.Where(cc => cc.AccNo == deleteItem.CustomerCode).First());
                    }
                    CountMember = AllMemberList.Count;
                }
            }
        }
        #endregion

        #region 短信内容
        private string _SmsContent;

        public string SmsContent
        {
            get { return _SmsContent; }
            set
            {
                _SmsContent = value;
                RaisePropertyChanged("SmsContent");
            }
        }
        #endregion

        #region 客户List
        private ObservableCollection<MarketingCustomerModel> _CustomerList = new ObservableCollection<MarketingCustomerModel>();

        public ObservableCollection<MarketingCustomerModel> CustomerList
        {
            get { return _CustomerList; }
            set
            {
                _CustomerList = value;
                RaisePropertyChanged("CustomerList");
            }
        }
        #endregion

        #region 所有会员List
        private List<TUMember> _AllMemberList;

        public List<TUMember> AllMemberList
        {
            // Created lazily, so the Union, Where and Add calls never see a null list.
            get { return _AllMemberList ?? (_AllMemberList = new List<TUMember>()); }
            set
            {
                _AllMemberList = value;
                RaisePropertyChanged("AllMemberList");
            }
        }
        #endregion

        #region 会员总数
        private int _CountMember;

        public int CountMember
        {
            get { return _CountMember; }
            set
            {
                _CountMember = value;
                RaisePropertyChanged("CountMember");
            }
        }
        #endregion
    
        #region 选择短信模版Command

        public DelegateCommand<object> SelectSmsModelComm
        {
            get { return new DelegateCommand<object>(ExecSelectComm, CanExecSelect); }
        }

        private void ExecSelectComm(object o)
        {
            View.SelectSmsTemplet select = new View.SelectSmsTemplet();
            select.Owner = System.Windows.Application.Current.MainWindow;
            select.ShowDialog();
            if (select != null && select.SelectMyTemplate != null)
            {
                SelectMyTemplate = select.SelectMyTemplate;
                if (SelectMyTemplate.id != null)
                {
                    // The content is the hotel name in 【】 brackets followed by the template text;
                    // the send command uses this full string.
                    this.SmsContent = "【" + Common.User.GetHotel().Name + "】" + select.SelectMyTemplate.content;
                }
                GetSmsNum();
            }
        }

        /// <summary>
        /// Computes the number of SMS parts. Up to 70 characters is one part; longer text is split
        /// into parts of 67. For example, 140 characters gives 140/67 = 2 with remainder 6, so 3
        /// parts, while 134 gives exactly 2. A template without an id gives 0.
        /// </summary>
        private void GetSmsNum()
        {
            if (SelectMyTemplate.id != null)
            {
                string sms = SmsContent;
                if (sms.Length > 70)
                {
                    this.NumMess = sms.Length % 67 == 0 ? sms.Length / 67 : sms.Length / 67 + 1;
                }
                else
                {
                    this.NumMess = 1;
                }
            }
            else
            {
                this.NumMess = 0;
            }
        }

        /// <summary>
        /// Starts at 1 until a template is chosen.
        /// </summary>
        private int _NumMess = 1;
        public int NumMess
        {
            get { return _NumMess; }
            set
            {
                _NumMess = value;
                RaisePropertyChanged("NumMess");
            }
        }

        private bool CanExecSelect(object o)
        {
            return true;
        }

        #endregion 

        #region SmsTemplate
        private MyTemplate _SelectMyTemplate;

        public MyTemplate SelectMyTemplate
        {
            get { return _SelectMyTemplate; }
            set
            {
                _SelectMyTemplate = value;
                RaisePropertyChanged("SelectMyTemplate");
            }
        }
        #endregion

        #region 保存
        public DelegateCommand SendSmsComm
        {
            // Uses the parameterless ExecSelectComm and CanExecSelect overloads, which match the
            // non-generic DelegateCommand.
            get { return new DelegateCommand(ExecSelectComm, CanExecSelect); }
        }


        private void ExecSelectComm()
        {
            // DataCheck returns true when something is missing and has already shown the message,
            // so nothing is sent.
            if (this.DataCheck())
            {
                return;
            }
            else
            {
                MessBodyInfo MessageBody = new MessBodyInfo();
                MessageBody.loginName = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).Name;
                MessageBody.hotelCode = Common.User.GetHotel().QlyHotelCode;
                MessageBody.type = 4;
                MessageBody.content = SmsContent;
                // sendTime is local time without a zone. createTime uses an ISO-style form with
                // milliseconds and offset.
                MessageBody.sendTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                MessageBody.sendTotal = CountMember;
                MessageBody.templateCode = SelectMyTemplate.templateCode;
                MessageBody.createTime = System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz");
                // Each send requests a fresh serial number for the "sms" series to use as the task
                // id.
                MessageBody.task = ServiceConnect.SerialNoConnect.GetSerialNo("sms");
                MessageBody.takes = "会员";
                MessageBody.reserve = 0;
                MessageBody.taskStatus = 1;
                // A null result means the SMS service is not set up for this client; the user is
                // told and nothing is sent.
                TSInfo SmsId = SmsManage.ServiceConnect.SmsConnect.GetSmsInfo(false);
                if (SmsId == null)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "未开通小飞鸽业务！" });
                    return;
                }
                // The current recipient list is sent as it stands. CountMember, taken from the
                // same list, is reported as sendTotal.
                string result = ServiceConnect.UserConnect.SendMassSms(MessageBody, AllMemberList);
                if (result.Equals("Success"))
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "发送短信成功！" });
                    // Broadcasts the string "CloseMassSms" through the messenger, so a registered
                    // listener can close this view after a successful send.
                    Messenger.Default.Send<string>("CloseMassSms");
                }
                else
                {
                    // "失败" gets a generic failure message; any other reply text is shown to the
                    // user as it is.
                    if (result.Equals("失败"))
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "发送短信失败！" });
                    }
                    else
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = result });
                    }
                }

            }
        }

        /// <summary>
        /// Returns true when the send must stop. Recipients are checked before the template, so
        /// only the first problem is reported.
        /// </summary>
        private bool DataCheck()
        {
            bool isEmpty = false;
            if (CountMember == 0)
            {
                isEmpty = true;
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "发送对象不能为空！" });
                return isEmpty;
            }
            if (SelectMyTemplate == null)
            {
                isEmpty = true;
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "发送内容不能为空！" });
                return isEmpty;
            }
            return isEmpty;
        }

        private bool CanExecSelect()
        {
            return true;
        }

        #endregion

    }
}
