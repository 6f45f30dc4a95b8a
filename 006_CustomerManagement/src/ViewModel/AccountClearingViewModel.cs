/*
 * Settles a protocol unit's or an agency's outstanding charges. The constructor subscribes to
 * receipt messages, keeps the account it is given and calls Init. Init fills _UnitAccountList with
 * the account's unsettled charges from the hotel service. AddReceivable opens a receipt dialog for
 * one payment method. Incoming receipt messages are merged into _ReceivablesList by action. Save
 * sends the checked charges and the receipt records to AccountsClear in one call, and only after a
 * success reply does it print a settlement slip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PrintDocument;
using GalaSoft.MvvmLight.Messaging;
using Model.HotelModels;
using CustomerManagement.Bussiness;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Member;
using Common.Event;
using MELREVIO.Server.Models.Hotel;
using PrintDocument.PrintModel;
using Common.ViewModelBase;

namespace CustomerManagement.ViewModel
{
    public class AccountClearingViewModel : BaseViewModel
    {
        /// <summary>
        /// Account being settled. Its _custom_type decides throughout whether the unit fields
        /// (_archives_no, _unit_name) or the agency fields (_medi_code, _medi_name) are used.
        /// </summary>
        private UnitAccountModel _UnitAccount;

        #region 属性
        private String name;
        /// <summary>
        /// 单位/中介名称
        /// </summary>
        public String _Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                RaisePropertyChanged("_Name");
            }
        }

        private int accountcount;
        /// <summary>
        /// 账务数
        /// </summary>
        public int _AccountCount
        {
            get
            {
                return accountcount;
            }
            set
            {
                accountcount = value;
                RaisePropertyChanged("_AccountCount");
            }
        }

        private decimal accountsum;
        /// <summary>
        /// 账务总额
        /// </summary>
        public decimal _AccountSum
        {
            get
            {
                return accountsum;
            }
            set
            {
                accountsum = value;
                RaisePropertyChanged("_AccountSum");
            }
        }

        /// <summary>
        /// Difference between the charges and the receipts. Init sets it to 0, it is passed to the
        /// receipt dialog, and Save refuses to settle unless it is 0.
        /// </summary>
        private decimal mean;
        /// <summary>
        /// 差额
        /// </summary>
        public decimal _Mean
        {
            get
            {
                return mean;
            }
            set
            {
                mean = value;
                RaisePropertyChanged("_Mean");
            }
        }

        private ObservableCollection<String> _bussinesstypelist;
        /// <summary>
        /// 费用类型列表
        /// </summary>
        public ObservableCollection<String> _BussinessTypeList
        {
            get
            {
                // Built on the first get, so the six fee types exist even if nothing was ever
                // assigned. Assigning through the setter replaces the whole list, and the defaults
                // are not rebuilt.
                if (_bussinesstypelist == null)
                {
                    _bussinesstypelist = new ObservableCollection<string>();
                    _bussinesstypelist.Add("现金");
                    _bussinesstypelist.Add("银行卡");
                    _bussinesstypelist.Add("会员卡");
                    _bussinesstypelist.Add("预收款");
                    _bussinesstypelist.Add("支票");
                    _bussinesstypelist.Add("免单");
                }
                return _bussinesstypelist;
            }
            set
            {
                _bussinesstypelist = value;
                RaisePropertyChanged("_BussinessTypeList");
            }
        }

        /// <summary>
        /// Created with the field, so Init can add to it without a null check. Save sends only the
        /// entries whose _IsChecked is true.
        /// </summary>
        private ObservableCollection<AClearingModel> unitaccountlist = new ObservableCollection<AClearingModel>();
        /// <summary>
        /// 账务列表
        /// </summary>
        public ObservableCollection<AClearingModel> _UnitAccountList
        {
            get
            {
                return unitaccountlist;
            }
            set
            {
                unitaccountlist = value;
                RaisePropertyChanged("_UnitAccountList");
            }
        }

        private AClearingModel unitaccountitem;
        /// <summary>
        /// 账务选择项
        /// </summary>
        public AClearingModel _UnitAccountItem
        {
            get
            {
                return unitaccountitem;
            }
            set
            {
                unitaccountitem = value;
                RaisePropertyChanged("_UnitAccountItem");
            }
        }

        private ObservableCollection<RebateModel> rebatelist;
        /// <summary>
        /// 结账方式列表
        /// </summary>
        public ObservableCollection<RebateModel> _ReBateList
        {
            get
            {
                // Six payment methods are created lazily on the first read. Two of the codes are
                // tested elsewhere: AddReceivable checks the free-of-charge code YW-DWJS-MD, and
                // the print section of Save looks for the prepaid code YW-DWJS-YSK.
                if (rebatelist == null)
                {
                    rebatelist = new ObservableCollection<RebateModel>();
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-SK-XJ",
                        _RebateDetial = "单位结算-现金",
                        _RebateTitle = "现金",
                    });
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-SK-YHK",
                        _RebateDetial = "单位结算-银行卡",
                        _RebateTitle = "银行卡",
                    });
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-HYK",
                        _RebateDetial = "单位结算-会员卡",
                        _RebateTitle = "会员卡",
                    });
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-ZP",
                        _RebateDetial = "单位结算-支票",
                        _RebateTitle = "支票",
                    });
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-YSK",
                        _RebateDetial = "单位结算-预收款",
                        _RebateTitle = "预收款",
                    });
                    rebatelist.Add(new RebateModel()
                    {
                        _RebateCode = "YW-DWJS-MD",
                        _RebateDetial = "单位结算-免单",
                        _RebateTitle = "免单",
                    });
                }
                return rebatelist;
            }
            set
            {
                rebatelist = value;
                RaisePropertyChanged("_ReBateList");
            }
        }


        private RebateModel rebateitem;
        /// <summary>
        /// 结账方式选择项
        /// </summary>
        public RebateModel _RebateItem
        {
            get
            {
                return rebateitem;
            }
            set
            {
                rebateitem = value;
                RaisePropertyChanged("_RebateItem");
            }
        }

        /// <summary>
        /// Filled only by action, which merges incoming receipts. Save turns every row into server
        /// records and bill lines.
        /// </summary>
        private ObservableCollection<ReceivablesModel> receivableslist = new ObservableCollection<ReceivablesModel>();
        /// <summary>
        /// 收款列表
        /// </summary>
        public ObservableCollection<ReceivablesModel> _ReceivablesList
        {
            get
            {
                return receivableslist;
            }
            set
            {
                receivableslist = value;
                RaisePropertyChanged("_ReceivablesList");
            }
        }

        private ReceivablesModel receaivblesitem;
        /// <summary>
        /// 收款选择项
        /// </summary>
        public ReceivablesModel _ReceivablesItem
        {
            get
            {
                return receaivblesitem;
            }
            set
            {
                receaivblesitem = value;
                RaisePropertyChanged("_ReceivablesItem");
            }
        }

        #endregion

        public AccountClearingViewModel(UnitAccountModel unitaccount)
        {
            // The subscription is made before Init, so receipt messages are handled as soon as the
            // view model exists. Every NotificationMessage<ReceivablesModel> sent through the
            // default messenger reaches action, which then filters on the notification text.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<ReceivablesModel>>(this, action);
            _UnitAccount = unitaccount;
            Init();
        }

        #region 方法
        /// <summary>
        /// Picks the customer code and display name from _custom_type, resets the totals and loads
        /// unsettled charges. A type of 0 means a unit and uses the archive number with business
        /// type YW-JS-GZ-DW. Any other value takes the agency branch with YW-JS-GZ-ZJ, so a type of
        /// 2 would also use the _medi fields.
        /// </summary>
        private void Init()
        {
            String code = "";

            //Name初始化
            //顾客类型为0 单位
            if (_UnitAccount._custom_type == 0)
            {
                code = _UnitAccount._archives_no;
                _Name = _UnitAccount._unit_name;
            }
            //否则 中介
            else
            {
                code = _UnitAccount._medi_code;
                _Name = _UnitAccount._medi_name;
            }

            //账务数初始化
            _AccountCount = 0;

            //账务总额初始化
            _AccountSum = 0;

            //差额初始化
            _Mean = 0;

            //获取当前客房账务，加入账务列表
            //账务类型
            String businesstype = (_UnitAccount._custom_type == 0) ? "YW-JS-GZ-DW" : "YW-JS-GZ-ZJ";
            THUnitAccount model = new THUnitAccount()
            {
                CustomAcc = code,
                BusinessType = businesstype,
                IsSettle = 0
            };

            // The hotel code goes into the query only when the logged-in user has one. Otherwise
            // the model's HotelCode stays at its default.
            if (!String.IsNullOrEmpty(Common.User.GetUser().HotelCode))
            {
                model.HotelCode = Common.User.GetUser().HotelCode;
            }

            foreach (AClearingModel a in MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectUnitAccount(model))
            {
                // Each returned item is copied into a new model with _IsChecked false, so no
                // charge starts out selected for settlement.
                AClearingModel acmodel = new AClearingModel();
                acmodel._IsChecked = false;
                acmodel._UnitAccount = a._UnitAccount;
                acmodel._room_no = a._room_no;
                acmodel._name = a._name;

                //Source若不为空，则账务为客房账务
                if (!String.IsNullOrEmpty(a._UnitAccount.Source))
                {
                    // For charges that have a Source, the room column shows BusinessDetail joined
                    // to OrderNo instead of the room number. For example, a detail of "A" and an
                    // order "123" display as "A123".
                    acmodel._room_no = a._UnitAccount.BusinessDetail + a._UnitAccount.OrderNo;
                }
                _UnitAccountList.Add(acmodel);
            }
        }


        /// <summary>
        /// Opens the receipt dialog for the chosen payment method and passes the current _Mean and
        /// the account. Choosing free-of-charge without authority TSQX0020 returns silently and no
        /// dialog appears. ShowDialog blocks until the window closes.
        /// </summary>
        public void AddReceivable(RebateModel rebate)
        {
            //如果是免单
            if (rebate._RebateCode.Equals("YW-DWJS-MD")
                //并且没有免单权限
                && !Common.User.VerifyAuthority(Common.Constants.TSQX0020))
            {
                return;
            }
            new CustomerManagement.ChildWindow.ReceiptWnd(rebate, _Mean, _UnitAccount).ShowDialog();
        }

        /// <summary>
        /// Only messages whose notification text is "收款Model" are handled, and all others are
        /// ignored.
        /// </summary>
        private void action(NotificationMessage<ReceivablesModel> obj)
        {
            if (obj.Notification.Equals("收款Model"))
            {
                //寻找收款列表中与传入的相应类型，若没有，则新增一项，若有则+=金额

                ReceivablesModel rebatemodel = _ReceivablesList.FirstOrDefault(r => r._Rebate._RebateCode == obj.Content._Rebate._RebateCode
                    && r._AccNo == obj.Content._AccNo && r._CardNo == obj.Content._CardNo);
                // Rows match on rebate code, _AccNo and _CardNo together. Two cash receipts of 100
                // and 50 with the same empty account and card become one row of 150. Member-card
                // receipts with different card numbers stay as separate rows. The first message's
                // object is stored itself, so later changes to that object show in the list.
                if (rebatemodel == null)
                {
                    _ReceivablesList.Add(obj.Content);
                }
                else
                {
                    rebatemodel._Money += obj.Content._Money;
                }
            }
        }

        /// <summary>
        /// Returns false after showing a message when the difference is not zero or the server
        /// rejects the settlement. Exceptions are not turned into false; they reach the caller.
        /// </summary>
        public bool Save()
        {
            try
            {
                //如果差额不为0
                if (_Mean != 0)
                {
                    //提示账务未平
                    Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "所选账务未平" });
                    return false;

                }


                List<THUnitAccount> acl = new List<THUnitAccount>();
                
                List<THUnitAccount> rebatel = new List<THUnitAccount>();

                foreach (ReceivablesModel model in _ReceivablesList)
                {
                    // One record per receipt row, booked against the unit or agency account. Type
                    // 1 takes the agency code, and any other type takes the archive number. The
                    // shift number is fetched from the service again for each record.
                    THUnitAccount rebatemodel = new THUnitAccount()
                    {
                        CustomAcc = (_UnitAccount._custom_type == 1) ? _UnitAccount._medi_code : _UnitAccount._archives_no,
                        CustomType = _UnitAccount._custom_type,
                        OrderNo = _UnitAccount._order_no,
                        BusinessType = model._Rebate._RebateCode,
                        BusinessDetail = model._Rebate._RebateDetial,
                        Money = model._Money,
                        Creater = Common.User.GetUser().UserId,
                        CardNo = model._Rebate.RebateThirdCardID,
                        Remark = model._Rebate.Remark,
                        ClassNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo(),
                        SiteCode = Common.User.GetUser().HotelCode,
                        BusinessSource = 1,
                    };
                    // A receipt that carries a member account number also yields a record of
                    // CustomType 2 against that member account, for the same amount. A 200
                    // member-card receipt therefore sends two 200 records, the member one first.
                    // The detail text is the agency text for type 1, the unit text for type 0 and
                    // a generic text otherwise.
                    if (!String.IsNullOrEmpty(model._AccNo))
                    {
                        THUnitAccount hyhmodel = new THUnitAccount()
                        {
                            CustomType = 2,
                            CustomAcc = model._AccNo,
                            OrderNo = _UnitAccount._order_no,
                            BusinessType = Common.Constants.YYXM_JS_SK_HYK,
                            BusinessDetail = (_UnitAccount._custom_type == 1) ? "中介账务结算-会员卡收款" : ((_UnitAccount._custom_type == 0) ? "单位账务结算-会员卡收款" : "账务结算-会员卡收款"),
                            Money = model._Money,
                            Creater = Common.User.GetUser().UserId,
                            CardNo = model._CardNo,
                            Remark = model._Rebate.Remark,
                            ClassNo = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHShiftNo(),
                            SiteCode = Common.User.GetUser().HotelCode,
                            BusinessSource = 1,
                        };
                        rebatel.Add(hyhmodel);
                    }
                    rebatel.Add(rebatemodel);
                }

                // Only charges ticked in the list are sent for clearing, and unticked ones stay
                // unsettled.
                foreach (AClearingModel c in _UnitAccountList)
                {
                    if (c._IsChecked)
                    {
                        acl.Add(c._UnitAccount);
                    }
                }

                // The reply is split on commas, and every part after the first is kept as a print
                // number. A reply of the success constant followed by ",A1,B2" gives printno A1
                // and B2. A reply with no comma gives an empty list.
                String res = MELREVIO.Client.Services.ServiceConnect.HotelConnect.AccountsClear(acl, rebatel, Common.User.GetUser().UserId);
                List<String> printno = new List<string>();
                String[] strres = res.Split(',');

                for (int i = 1; i < strres.Length; i++)
                {
                    printno.Add(strres[i]);
                }

                // Success is judged by the reply starting with Common.Constants.SUCCESS, and the
                // rest of the reply does not affect this test.
                if (res.StartsWith(Common.Constants.SUCCESS))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "结算成功！" });

                    SettlementPrintModel print = new SettlementPrintModel();

                    //打印单据

                    print.HotelName = Common.User.GetHotel().Name;
                    // In this format the day has no leading zero, while the month always has two
                    // digits.
                    print.PrintTime = DateTime.Now.ToString("yyyy-MM-d HH:mm");
                    print.LogoSourceA4 = Common.CommonFun.GetHotelLogo();
                    print.SoftOpeningSourceA4 = @"/ResoureAndStyle;component/Image/softOpening.png";
                    print.LogoSource76 = Common.CommonFun.GetHotelLogo();
                    print.QRSource76 = Common.CommonFun.GetHotelQR();

                    // The first bill line sums up the settled charges from _AccountCount and
                    // _AccountSum. Its Time is today's date at midnight, formatted with the
                    // current culture.
                    PrintDocument.PrintModel.BillInfo t = new PrintDocument.PrintModel.BillInfo()
                    {
                        Count = _AccountCount.ToString(),
                        Payment = _AccountSum,
                        Time = DateTime.Now.Date.ToString(),
                    };

                    if (_UnitAccount._custom_type == 0)//单位挂账
                    {
                        print.InvoiceNo = MELREVIO.Client.Services.ServiceConnect.SerialNoConnect.GetSerialNo("DWJZD");
                        print.InvoiceName = "单位账务结算单";
                        t.BusinessItem = "单位挂账";
                        print.Name = _UnitAccount._unit_name;
                        // First() throws when no unit matches the archive number. The settlement
                        // has already gone through on the server by then, so the exception skips
                        // printing and reaches the caller through the catch.
                        TUProtocolUnit pro = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUProtocolUnit(new TUProtocolUnit()
                        {
                            ArchivesNo = _UnitAccount._archives_no,
                        }).First();
                        print.Contacts = pro.Linkman;
                        print.Phone = pro.Mobile;
                        print.Address = "单位地址     Address:" + pro.Addr;
                    }
                    else if (_UnitAccount._custom_type == 1)
                    {
                        // The agency branch fills the same fields as the unit branch except
                        // Address, which stays unset on agency slips.
                        print.InvoiceNo = MELREVIO.Client.Services.ServiceConnect.SerialNoConnect.GetSerialNo("ZJJZD");
                        print.InvoiceName = "中介账务结算单";
                        t.BusinessItem = "中介挂账";
                        print.Name = _UnitAccount._medi_name;
                        TUMedi medi = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMedi(new TUMedi()
                        {
                            MediCode = _UnitAccount._medi_code,
                        }).First();
                        print.Contacts = medi.LinkMan;
                        print.Phone = medi.Mobile;
                    }

                    List<PrintDocument.PrintModel.BillInfo> billInfoList = new List<PrintDocument.PrintModel.BillInfo>();
                    billInfoList.Add(t);
                    // Each merged receipt row gives one bill line with Count "1", even if several
                    // messages were added into that row.
                    _ReceivablesList.ToList().ForEach(a =>
                    {
                        PrintDocument.PrintModel.BillInfo A = new PrintDocument.PrintModel.BillInfo()
                        {
                            BusinessItem = a._Rebate._RebateTitle + "收款",
                            Count = "1",
                            Payment = a._Money,
                            Time = DateTime.Now.Date.ToString()
                        };
                        billInfoList.Add(A);
                    });
                    print.BillInfoList = billInfoList;

                    // The slip shows _AccountSum for both the amount on account and the amount
                    // receivable.
                    print.Hang = _AccountSum.ToString();
                    print.Receivable = _AccountSum.ToString();
                    // Only the first prepaid row is subtracted from the prepaid balance _yskye. A
                    // balance of 1000 and a prepaid receipt of 300 print as 700. Without a prepaid
                    // row the full balance is printed.
                    ReceivablesModel rv = _ReceivablesList.FirstOrDefault(X => X._Rebate._RebateCode == "YW-DWJS-YSK");

                    //如果有预收款
                    if (rv != null)
                    {
                        print.PreReceivableSurplus = (_UnitAccount._yskye - rv._Money).ToString();
                    }
                    else
                    {
                        print.PreReceivableSurplus = _UnitAccount._yskye.ToString();
                    }
                    print.Cashier = Common.User.GetUser().Name;
                    //0单位 ，1中介
                    if (_UnitAccount._custom_type == 0)
                    {
                        // The template key is the same as the serial number prefix used above. A
                        // custom type other than 0 or 1 settles on the server but prints nothing.
                        PrintDocument.CommonPrint.Print("DWJZD", printno, false, print);
                    }
                    else if (_UnitAccount._custom_type == 1)
                    {
                        PrintDocument.CommonPrint.Print("ZJJZD", printno, false, print);
                    }
                }
                else
                {
                    // When the reply does not start with the success constant, the whole server
                    // reply is shown to the user as the message.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = res });
                    return false;
                }
                // True is returned only when the server reported success.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed lookup or print after the server has settled,
                // is thrown again to the caller.
                throw ex;
            }
        }
        #endregion

    }
}
