/*
 * Backs a mass SMS window in which the user picks hotels, recipient entries and a template, then
 * submits one send task. Recipients live in CustomerList, and each entry's CustomerType code
 * decides its role: "1" is all members, "3" is a member type, "2" is an individual member and "4"
 * is a member to filter out. Each change to recipients, and removing a single hotel, goes through
 * SetMemberCount. That method asks SmsConnect for a base count over the chosen hotels and types,
 * then adjusts it by the individual and filter entries. Choosing a template prefixes the hotel
 * signature and recomputes NumMess, and sending requires a non-zero CountMember and a chosen
 * template.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.Member;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using SmsManage.ServiceConnect;
using SmsManage.View;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SmsManage.ViewModel
{
    public class MassSmsVm : BaseViewModel
    {
        /// <summary>
        /// 短信签名
        /// </summary>
        THHotel HotelSign = new THHotel();

        /// <summary>
        /// Built once on first read of SendSmsComm and reused afterwards, unlike the other
        /// commands, which build a new instance on each get.
        /// </summary>
        MELREVIO.Shared.BaseModel.RelayCommand _SendSmsComm;

        private string _SmsContent;

        private ObservableCollection<MarketingCustomerModel> _CustomerList = new ObservableCollection<MarketingCustomerModel>();

        List<TUMember> _AllMemberList;

        private int _CountMember;

        private MyTemplate _SelectMyTemplate;

        /// <summary>
        /// Number of SMS segments the content needs; GetSmsNum sets it to 0 when the chosen
        /// template has a null id.
        /// </summary>
        private int _NumMess = 1;

        private ObservableCollection<HHotel> _HotelList = new ObservableCollection<HHotel>();

        /// <summary>
        /// The command parameter is parsed into these values; note that 单位 adds entries of
        /// CustomerType "3" and 中介 adds entries of CustomerType "2".
        /// </summary>
        enum CustomerTypeEnum
        {
            会员 = 1,
            单位 = 2,
            中介 = 3,
            会员类型 = 4
        };

        public MassSmsVm()
        {
            // Runs a service call in the constructor, so the signature is loaded before any
            // template can be chosen.
            HotelSign = SmsConnect.SeachHotelSign(StockUsers.GetStockUser().HotelCode);
        }

        /// <summary>
        /// Builds the quoted, comma-separated hotel code list that the service calls take, e.g.
        /// hotels A and B give "'A','B'"; with no hotels it returns null rather than an empty
        /// string.
        /// </summary>
        private string StrHotelCode()
        {
            if (HotelList.Count <= 0)
            {
                return null;
            }
            List<string> result = new List<string>();
            foreach (var item in HotelList)
            {
                result.Add(item.HotelCode);
            }
            return "'" + string.Join("','", result) + "'";
        }

        /// <summary>
        /// 选择客户
        /// </summary>
        public RelayCommand<object> SelectCustomerCommand
        {
            get
            {
                return new RelayCommand<object>(ExecSelectCustomer);
            }
        }

        /// <summary>
        /// The parameter must be a numeric string such as "1"; a non-string object makes the cast
        /// throw.
        /// </summary>
        private void ExecSelectCustomer(object o)
        {
            var type = Convert.ToInt32((string)o);

            switch (type)
            {
                case (int)CustomerTypeEnum.会员:
                    // Only one "all members" entry is kept, keyed by the fixed code "allmember".
                    if (CustomerList.Any(x => x.CustomerCode == "allmember"))
                    {
                        return;
                    }

                    CustomerList.Add(new MarketingCustomerModel()
                    {
                        CustomerCode = "allmember",
                        CustormerName = "所有会员",
                        CustomerType = "1"
                    });

                    SetMemberCount(CustomerList);

                    break;
                case (int)CustomerTypeEnum.单位:
                    SelectMemberTypeView typeWindow = new SelectMemberTypeView(true, false);
                    typeWindow.ShowDialog();
                    if (typeWindow.DialogResult == true)
                    {
                        // Member types already listed under the same code are skipped, so picking
                        // a type twice does not add it twice.
                        foreach (var customer in typeWindow._VM.SelectedMemberTypeList)
                        {
                            if (CustomerList.Any(x => x.CustomerCode == customer.TypeCode))
                            {
                                continue;
                            }
                            else
                            {
                                CustomerList.Add(new MarketingCustomerModel()
                                {
                                    CustomerCode = customer.TypeCode,
                                    CustormerName = customer.TypeName,
                                    CustomerType = "3",
                                    ColorFlag = 0
                                });
                            }
                        }

                        SetMemberCount(CustomerList);
                    }
                    break;
                case (int)CustomerTypeEnum.中介:
                    SelectMembersView memberWindow = new SelectMembersView(new ALMERO.SvcModel.Marketing.YMSalesActivity(), null, true, StrHotelCode());
                    memberWindow.ShowDialog();
                    if (memberWindow.DialogResult == true)
                    {
                        foreach (var member in memberWindow._VM.SelectMemberList)
                        {
                            // An individual is a duplicate only when the same AccNo is already
                            // present as type "2".
                            if (CustomerList.Any(x => x.CustomerCode == member.AccNo && x.CustomerType == "2"))
                            {
                                continue;
                            }
                            else
                            {
                                CustomerList.Add(new MarketingCustomerModel()
                                {
                                    CustomerCode = member.AccNo,
                                    CustormerName = member.Name,
                                    CustormerOther = member.MemberType,
                                    CustormerTel = member.Tel,
                                    CustomerType = "2",
                                    ColorFlag = 0
                                });
                            }
                        }
                        SetMemberCount(CustomerList);
                    }
                    break;

                case (int)CustomerTypeEnum.会员类型:
                    SelectMembersView memberWindow1 = new SelectMembersView(new ALMERO.SvcModel.Marketing.YMSalesActivity(), null, true, StrHotelCode());
                    memberWindow1.Title = "会员过滤";
                    memberWindow1.ShowDialog();
                    if (memberWindow1.DialogResult == true)
                    {
                        foreach (var member in memberWindow1._VM.SelectMemberList)
                        {
                            // Matches on AccNo alone, whatever the existing entry's type.
                            var m = CustomerList.Where(x => x.CustomerCode == member.AccNo).FirstOrDefault();
                            if (m != null)
                            {
                                // An entry already marked as a filter is left as it is.
                                if (m.CustomerType == "4")
                                {
                                    continue;
                                }

                                // A member that was listed individually is removed here and is not
                                // also added as a filter entry; any other existing type is left
                                // untouched.
                                if (m.CustomerType == "2")
                                {
                                    CustomerList.Remove(m);
                                }
                            }
                            else
                            {
                                // ColorFlag 1 marks filter entries, while the other added entries
                                // get 0.
                                CustomerList.Add(new MarketingCustomerModel()
                                {
                                    CustomerCode = member.AccNo,
                                    CustormerName = member.Name,
                                    CustormerOther = member.MemberType,
                                    CustomerType = "4",
                                    ColorFlag = 1
                                });
                            }

                        }

                        SetMemberCount(CustomerList);
                    }
                    break;
            }
        }

        /// <summary>
        /// Estimates how many members the send will reach and writes the result to CountMember.
        /// </summary>
        private void SetMemberCount(ObservableCollection<MarketingCustomerModel> customers)
        {
            // A list holding only filter entries, or nothing at all, has no base group, so
            // everything is reset, including the filter entries themselves.
            if (!customers.Where(x => x.CustomerType != "4").Any())
            {
                CustomerList.Clear();
                AllMemberList.Clear();
                CountMember = 0;
                return;
            }

            string strCardType = null;
            var hasAll = customers.Where(x => x.CustomerType == "1").Any();
            var hasMediator = customers.Where(x => x.CustomerType == "3").Any();

            var cardList = customers.Where(x => x.CustomerType == "3").Select(y => y.CustomerCode).Distinct().ToList();
            // Type codes go to the service only when there is no "all members" entry; with "all
            // members" present, strCardType stays null.
            if (!hasAll)
            {
                if (hasMediator)
                {
                    strCardType = "'" + string.Join("','", cardList) + "'";
                }
            }

            // The service is called in every branch, but the last branch below replaces its
            // result.
            int count = SmsConnect.GetSendCount(new TUMember() { HotelCode = StrHotelCode(), MemberType = strCardType });

            var isFilter = customers.Where(x => x.CustomerType == "4").Count();

            // With "all members", each filter entry subtracts one, e.g. 120 members and 3 filters
            // give 117.
            if (hasAll)
            {
                count = count - isFilter;
            }
            else if (hasMediator)
            {
                // Individuals whose member type is not among the chosen types are not in the
                // server count yet, so each adds one.
                foreach (var customer in customers.Where(x => x.CustomerType == "2").ToList())
                {
                    if (!cardList.Contains(customer.CustormerOther))
                    {
                        count = count + 1;
                    }
                }

                // Filter entries only subtract when their member type is among the chosen types,
                // e.g. a base of 50 for type T1, one individual of type T2 and one T1 filter give
                // 50 + 1 - 1 = 50.
                foreach (var customer in customers.Where(x => x.CustomerType == "4").ToList())
                {
                    if (cardList.Contains(customer.CustormerOther))
                    {
                        count = count - 1;
                    }
                }
            }
            else
            {
                // With only individuals chosen, the count is just their number.
                count = customers.Where(x => x.CustomerType == "2").Count();
            }

            CountMember = count;

            // Subtracting filters can go below zero, so the count is clamped at 0.
            if (CountMember < 0)
            {
                CountMember = 0;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public RelayCommand<object> CloseCommand
        {
            get
            {
                return new RelayCommand<object>(ExecCloseCommand);
            }
        }

        /// <summary>
        /// The parameter is the entry the user closed; the count is recomputed afterwards, and that
        /// recount can clear the whole list if only filters remain.
        /// </summary>
        private void ExecCloseCommand(object obj)
        {
            var customerModel = obj as MarketingCustomerModel;
            CustomerList.Remove(customerModel);

            SetMemberCount(CustomerList);
        }

        /// <summary>
        /// 短信模板
        /// </summary>
        public RelayCommand<object> SelectSmsModelComm
        {
            get
            {
                return new RelayCommand<object>(ExecSelectComm);
            }
        }

        private void ExecSelectComm(object o)
        {
            SelectSmsTemplet showModel = new SelectSmsTemplet();
            showModel.Owner = Application.Current.MainWindow;
            showModel.ShowDialog();
            // Only a template that is not null is taken; its content replaces SmsContent only when
            // its id is not null, and otherwise the earlier content stays.
            if (showModel != null && showModel.SelectMyTemplate != null)
            {
                SelectMyTemplate = showModel.SelectMyTemplate;
                if (SelectMyTemplate.id != null)
                {
                    SmsContent = HotelSign.SmsSign + showModel.SelectMyTemplate.content;
                }
                GetSmsNum();
            }
        }
        /// <summary>
        /// 计算条数
        /// </summary>
        private void GetSmsNum()
        {
            // The length used is the content (signature included) plus 4 characters. Up to 70 it
            // is one message; above that it is split into parts of 67. For example, 130 characters
            // give 134, which is 2 parts, and 135 characters give 139, which is 3 parts.
            if (SelectMyTemplate.id != null)
            {
                int intLen = SmsContent.Length + 4;
                if (intLen > 70)
                {
                    NumMess = (intLen % 67) == 0 ? intLen / 67 : intLen / 67 + 1;
                    return;
                }
                NumMess = 1;
                return;
            }
            NumMess = 0;
        }


        public ICommand SendSmsComm
        {
            get
            {
                if (_SendSmsComm == null)
                {
                    _SendSmsComm = new MELREVIO.Shared.BaseModel.RelayCommand(
                        (param) =>
                        {
                            ExecSelectComm();
                        });
                }
                return _SendSmsComm;
            }
        }

        /// <summary>
        /// The send task is built in full, including a new serial number from GetSerialNo, before
        /// the service-enabled check runs.
        /// </summary>
        private void ExecSelectComm()
        {
            if (DataCheck())
            {
                return;
            }
            MessBodyInfo info = new MessBodyInfo()
            {
                loginName = StockUsers.GetStockUser().Name,
                hotelCode = StockUsers.GetStockUser().QlyHotelCode,
                type = 4,
                content = SmsContent,
                sendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                sendTotal = CountMember,
                createTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"),
                task = SmsConnect.GetSerialNo("sms"),
                takes = "会员",
                reserve = 0,
                taskStatus = 1
            };

            // A null result means the current hotel has no SMS service, so nothing is sent.
            if (SmsConnect.GetSmsInfo(false,StockUsers.GetStockUser().HotelCode) == null)
            {
                NotificationShow.ShowWarningBox("未开通小飞鸽业务！");
                return;
            }

            // Recipients are sent as the raw entries together with the hotel code list, so the
            // server resolves the groups and filters itself.
            string msg = SmsConnect.SendMassSmsServer(info, StrHotelCode(), CustomerList.ToList());
            if (msg.Equals("Success"))
            {
                NotificationShow.ShowSuccessBox("发送短信成功！");
                // On success, a "CloseMassSms" string message is broadcast through the MVVM Light
                // messenger to whichever listener closes the window.
                Messenger.Default.Send<String>("CloseMassSms");
            }
            else if(msg.Contains("失败"))
            {
                NotificationShow.ShowErrorBox(msg + ",请联系运营商进行处理!");
            }
            else
            {
                NotificationShow.ShowWarningBox(msg + ",请联系运营商进行处理!");
            }
        }
        /// <summary>
        /// Returns true when sending must stop: first when the estimated count is 0, then when no
        /// template has been chosen, and it shows only the first warning.
        /// </summary>
        private bool DataCheck()
        {
            bool flag = false;
            if (CountMember == 0)
            {
                flag = true;
                NotificationShow.ShowWarningBox("发送对象不能为空！");
                return flag;
            }
            if (SelectMyTemplate == null)
            {
                flag = true;
                NotificationShow.ShowWarningBox("发送内容不能为空！");
                return flag;
            }

            return flag;

        }

        private bool CanExecSelect()
        {
            return true;
        }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string SmsContent
        {
            get
            {
                return _SmsContent;
            }
            set
            {
                _SmsContent = value;
                this.RaisePropertyChanged("SmsContent");
            }
        }

        public ObservableCollection<MarketingCustomerModel> CustomerList
        {
            get
            {
                return _CustomerList;
            }
            set
            {
                _CustomerList = value;
                this.RaisePropertyChanged("CustomerList");
            }
        }

        /// <summary>
        /// 所有属会员
        /// </summary>
        public List<TUMember> AllMemberList
        {
            // Created lazily so that the Clear calls in SetMemberCount and SelectHotelCommandFunc
            // never hit null.
            get { if (_AllMemberList == null) { _AllMemberList = new List<TUMember>(); } return _AllMemberList; }
            set { _AllMemberList = value; RaisePropertyChanged("AllMemberList"); }
        }


        public int CountMember
        {
            get
            {
                return _CountMember;
            }
            set
            {
                _CountMember = value;
                this.RaisePropertyChanged("CountMember");
            }
        }

        public MyTemplate SelectMyTemplate
        {
            set
            {
                _SelectMyTemplate = value;
                RaisePropertyChanged("SelectMyTemplate");
            }
            get
            {
                return _SelectMyTemplate;
            }
        }

        public int NumMess
        {
            set
            {
                _NumMess = value;
                RaisePropertyChanged("NumMess");
            }
            get
            {
                return _NumMess;
            }
        }

        public ObservableCollection<ALMERO.SvcModel.Hotel.HHotel> HotelList
        {
            get { return _HotelList; }
            set
            {
                this._HotelList = value;
                this.RaisePropertyChanged("HotelList");
            }
        }

        public RelayCommand<object> SelectHotelCommand
        {
            get
            {
                return new RelayCommand<object>(SelectHotelCommandFunc);
            }
        }

        private void SelectHotelCommandFunc(object obj)
        {
            SelectHotelView call = new SelectHotelView(HotelList.ToList());
            call.ShowDialog();
            // flag 1 means the dialog was confirmed. The new hotel set replaces the old one, and
            // recipients and the count are reset because they were chosen against the previous
            // hotels.
            if (call._vm.flag == 1)
            {
                HotelList = call._vm.SelectHotelsList;
                CustomerList.Clear();
                AllMemberList.Clear();
                CountMember = 0;
            }
        }

        public RelayCommand<object> HotelCloseCommand
        {
            get
            {
                return new RelayCommand<object>(ExecHotelCloseCommand);
            }
        }

        /// <summary>
        /// Expects an HHotel parameter; a null or wrong type makes reading HotelCode throw.
        /// </summary>
        private void ExecHotelCloseCommand(object obj)
        {
            var hotel = obj as ALMERO.SvcModel.Hotel.HHotel;
            string customCode = hotel.HotelCode;
            // The lookup is by code, so a different instance of the same hotel is still removed.
            var listedHotel = HotelList.Where(x => x.HotelCode == customCode).FirstOrDefault();
            HotelList.Remove(listedHotel);

            // The count is recomputed for the remaining hotels; once none remain, StrHotelCode
            // passes null to the service.
            SetMemberCount(CustomerList);
        }
    }
}
