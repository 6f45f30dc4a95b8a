/*
 * Runs the window that registers a new member card, which can be prefilled from an existing record
 * through InitData. The form binds into _VM.Member and _VM.GuestModelItem. Button_Click checks the
 * fields in order, makes sure the card number is not already taken, and calls AddMember to save
 * the member and guest together and print the sign-up slip. After a successful save it may write a
 * physical card when the box is ticked and a reader type is configured, and it may open a recharge
 * dialog behind a permission check. Closing the window stops the view model's timer.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ChildWindow;
using MELREVIO.MemberManagement.MemberPrint;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.MemberManagement.ServiceConnect;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MELREVIO.MemberManagement;


namespace MELREVIO.MemberManagementChildView
{
    /// <summary>
    /// AddMemberManagerView.xaml 的交互逻辑
    /// </summary>
    public partial class AddMemberManagerView : MetroWindow
    {
        /// <summary>
        /// Also serves as DataContext, so the form's bindings write straight into the Member and
        /// GuestModelItem objects that AddMember reads and saves.
        /// </summary>
        public AddMemberManagerVM _VM;
        /// <summary>
        /// Set to true as soon as AddMember succeeds, even if card writing or the recharge step
        /// then fails or is cancelled.
        /// </summary>
        public bool IsRegisteredSuccess = false;
        /// <summary>
        /// Set to 0 when the re-read member's Isissue is null and to 1 otherwise; a card is written
        /// only while it is 0.
        /// </summary>
        private int isissue = 0;
        /// <summary>
        /// Becomes true after a successful save and false after a failed one; before any attempt it
        /// stays false.
        /// </summary>
        public bool _isRef = false;

        public AddMemberManagerView()
        {
            InitializeComponent();

            _VM = new AddMemberManagerVM();
            this.DataContext = _VM;
        }
        /// <summary>
        /// 初始化会员数据
        /// </summary>
        /// <param name="mm">会员信息</param>
        /// <param name="isFromGuest">是否来自客户档案</param>
        public void InitData(MemberModel mm, bool isFromGuest = false)
        {
            // Name, certificate, birthday, region, address and archive number go to the guest
            // record, and the phone goes to the member record.
            _VM.GuestModelItem.Name = mm.Name;
            _VM.GuestModelItem.CertNo = mm.CertNo;
            _VM.Member.Tel = mm.Tel;

            // Sex 1 selects IsSex, any other non-null value selects IsSexGrid, and null falls back
            // to IsSex; AddMember later maps IsSex true to 1 and false to 2.
            if (mm.Sex != null)
            {
                if (mm.Sex == 1)
                {
                    _VM.IsSex = true;
                }
                else
                {
                    _VM.IsSexGrid = true;
                }
            }
            else
            {
                _VM.IsSex = true;
            }

            _VM.GuestModelItem.Birthday = mm.Birthday;
            _VM.GuestModelItem.Regions = mm.Regions;
            _VM.GuestModelItem.Address = mm.Address;
            _VM.GuestModelItem.ArchivesNo = mm.ArchivesNo;

            // Runs only when Member has no birthday and an 18-character certificate number. The 8
            // characters from index 6 go to Convert.ToDateTime, and any exception is swallowed, so
            // Birthday stays empty.
            if (!_VM.Member.Birthday.HasValue && _VM.Member.CertNo != null && _VM.Member.CertNo.Length == 18)
            {
                try
                {
                    _VM.Member.Birthday = Convert.ToDateTime(_VM.Member.CertNo.Substring(6, 8));

                }
                catch (Exception) { }
            }

            // For a record taken from the guest archive, the name and certificate fields are
            // locked so the identity can't be changed here.
            if (isFromGuest)
            {
                this.GuestName.IsEnabled = false;
                this.CertNoInfo.IsEnabled = false;
            }
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order; the first failing one shows a warning and stops
            // registration.
            var strName = CardIdTb.Text.Trim();
            if (strName == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入卡号！");
                return;
            }

            if (_VM.SelectMemberType.TypeCode == null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请选择会员类型！");
                return;
            }

            // The trimmed passwords are used only for these checks; AddMember receives the
            // untrimmed PwdBoxTb.Password.
            var strPwd = PwdBoxTb.Password.Trim();
            if (strPwd == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入密码！");
                return;
            }
            var pwdCommand = PwdBoxTbCmd.Password.Trim();
            if (pwdCommand == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入确认密码！");
                return;
            }

            if (strPwd != pwdCommand)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("密码和确认密码必须一致！");
                return;
            }

            var strGuestName = GuestName.Text.Trim();
            if (strGuestName == "")
            {

                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入姓名！");
                return;
            }

            var CertNo = CertNoInfo.Text.Trim();

            if (CertNo == "")
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入证件号码！");
                return;
            }

            var tel=userTel.Text.Trim();
            if (string.IsNullOrWhiteSpace(tel))
            {

                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("请输入手机号码！");
                return;
            }

            // Accepts exactly 11 digits starting with 1, e.g. "13800000000" passes, while
            // "+8613800000000" or a 10-digit number fails.
            var telMatch = new Regex(@"^1[0-9]{10}$");

            if (!telMatch.IsMatch(tel))
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("手机号码格式不正确！");
                return;
            }

            // Uses the bound _VM.Member.CardNo, trimmed, rather than the text read above.
            // SaveMemberGuest still reports a duplicate card as -2 if one appears between this
            // check and the save.
            if (SysConnect.SearchMember(new MemberModel() { CardNo = _VM.Member.CardNo.Trim() }) != null)
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("已存在该会员卡号,请重新输入！");
                return;
            }

            if (AddMember(PwdBoxTb.Password))
            {
                IsRegisteredSuccess = true;
                // The saved member is read back to learn its Isissue value, which decides whether
                // a card may be written.
                var mm = SysConnect.SearchMember(new MemberModel() { CardNo = _VM.Member.CardNo.Trim() });
                if (mm.Isissue == null)
                {
                    isissue = 0;
                }
                else
                {
                    isissue = 1;
                }
                _isRef = true;

                // Card writing needs the box ticked and the card not yet issued. An empty reader
                // type skips it without a message, and the success box appears only in the else
                // branch.
                if (IsMLChecked.IsChecked == true && isissue == 0)
                {
                    string strMemberReaderType = string.Empty;
                    var st = StockUsers.GetStockUser().BusinessSource;

                    // A null business source counts as 1 here, so the reader type comes from local
                    // settings; any other value uses the print configuration.
                    if ((st ?? 1) == 1)
                    {
                        strMemberReaderType = LocalConfigProperties.GetLocalSettingMemberReaderType();
                    }
                    else
                    {
                        strMemberReaderType = PrintSetConfig.GetMemberReaderType();
                    }

                    if (!string.IsNullOrEmpty(strMemberReaderType))
                    {
                        var serialNo = string.Empty;
                        if (_VM.MakeMemberCard(CardIdTb.Text, isissue, out serialNo))
                        {
                            // Isissue is stored as 1 only when MakeMemberCard reports success.
                            mm.Isissue = 1;
                            SysConnect.UpdateMember(mm);
                        }
                    }
                }
                else
                {
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowSuccessBox("成功!");
                }
                // A null source defaults to PMS. CY needs CYTSQX0047, PMS needs TSQX0017, and
                // other sources skip the check. If VerifyAuthority fails, the method returns with
                // the member already saved and this window still open.
                if (_VM.RechargeMoney > 0)
                {
                    var st = StockUsers.GetStockUser().BusinessSource;
                    var tempbsfrom = st ?? (short)BusinessSource.PMS;

                    if ((tempbsfrom == (short)BusinessSource.CY && !StockUsers.VerifyRolePerm(Constants.CYTSQX0047)) ||
                        (tempbsfrom == (short)BusinessSource.PMS && !StockUsers.VerifyRolePerm("TSQX0017")))
                    {
                        VerifyAuthority va = new VerifyAuthority(new string[] { Constants.CYTSQX0047, "TSQX0017" }, MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode)
                        {
                            Owner = Application.Current.MainWindow
                        };
                        va.ShowDialog();

                        if (!va.IsSuccess)
                        {
                            return;
                        }
                    }

                    // The recharge dialog receives the trimmed card number and the amount entered
                    // on this form.
                    Window wa = new RechargeActionView(CardIdTb.Text.Trim(), _VM.RechargeMoney)
                    {
                        Owner = Application.Current.MainWindow
                    };
                    wa.ShowDialog();
                }
                // The window closes after a successful save once the recharge step, if any, is
                // done; a failed save leaves it open for correction.
                this.Close();
            }
            else
            {
                _isRef = false;
            }
        }

        /// <summary>
        /// 添加会员
        /// </summary>
        /// <returns></returns>
        public bool AddMember(string pwd)
        {
            // Fills member and guest from the form and the session user, saves both in one call,
            // then prints the sign-up slip. A failure while printing is swallowed and still returns
            // true; any other exception is swallowed and returns false with no message.
            try
            {
                var st = StockUsers.GetStockUser().BusinessSource;
                // Decides which print source feeds the sign-up slip below; a null source counts as
                // PMS.
                short xxlyid = st ?? (short)BusinessSource.PMS;

                GetPingyin gp = new GetPingyin();


                _VM.Member.Password = pwd;
                // The name is trimmed for the member, but Spell is built from the guest name as it
                // was typed.
                _VM.Member.Name = _VM.GuestModelItem.Name.Trim();
                _VM.GuestModelItem.Spell = gp.Convert(_VM.GuestModelItem.Name, false);
                _VM.Member.CardNo = _VM.Member.CardNo.Trim();
                _VM.GuestModelItem.Mobile = _VM.Member.Tel;
                _VM.Member.Creater = StockUsers.GetStockUser().UserId;  //添加操作员
                _VM.GuestModelItem.Sex = (short?)(_VM.IsSex ? 1 : 2);
                _VM.Member.MemberType = _VM.SelectMemberType.TypeCode;   // 注册会员类型
                _VM.Member.SiteCode = StockUsers.GetStockUser().SiteCode;//分店编号
                _VM.Member.HotelCode = StockUsers.GetStockUser().HotelCode;//酒店编号
                _VM.Member.BusinessSource = StockUsers.GetStockUser().BusinessSource;//数据来源
                _VM.GuestModelItem.CertNo = _VM.GuestModelItem.CertNo;//证件号码
                _VM.Member.Salesman = _VM.SelectedUser.UserId;//销售人员

                // An archive number already present, for example one set by InitData, is reused;
                // otherwise a new serial is issued. Member and guest both get the same value.
                string zdh = string.IsNullOrWhiteSpace(_VM.GuestModelItem.ArchivesNo) ? SysConnect.GetSerialNo(Constants.UGUEST) : _VM.GuestModelItem.ArchivesNo;

                _VM.Member.ArchivesNo = zdh;//客户编号
                // A fresh account serial is issued on every call, including calls whose save later
                // fails.
                _VM.Member.AccNo = SysConnect.GetSerialNo(Constants.HYA);//账号
                _VM.GuestModelItem.ArchivesNo = zdh;
                _VM.Member.MemberState = (short)MELREVIO.CommonWindows.MemberState.会员状态正常;//更改状态为正常 
                // A preset expiry date is kept; otherwise the card is valid for 20 years from now.
                _VM.Member.InvalidDate = _VM.Member.InvalidDate ?? DateTime.Now.AddYears(20);//增加会员卡的有效期限：从制卡之日起为20年

                // A result above -1 is the new member id; negative values are failure codes
                // handled below.
                var memberId = SysConnect.SaveMemberGuest(_VM.Member, _VM.GuestModelItem,StockUsers.GetStockUser().HotelCode);

                if (memberId > -1)
                {
                    try
                    {
                    VipRegistrationPrintModelS printobj = new VipRegistrationPrintModelS();
                    // Only PMS and CY load slip data; any other source prints an empty
                    // VipRegistrationPrintModelS with just the fields set below.
                    if (xxlyid == (short)BusinessSource.PMS)
                    {
                        //表示是在PMS系统下
                        printobj = GetPmsSource(_VM.Member.CardNo);
                    }
                    else if (xxlyid == (short)BusinessSource.CY)
                    {
                        printobj = GetCySource(_VM.Member.CardNo);
                    }

                    #region 保存后的打印代码
                    printobj.DataID = new List<string> { memberId.ToString() };
                    printobj.CardID = _VM.Member.CardNo;
                    printobj.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    printobj.IsPintDescribe = "登记单";
                    //打印会员登记单(会员卡开卡后自动打印登记单)
                    Application.Current.Dispatcher.Invoke(new Action(()=> { 
                        MemberRealPrint.MemberPrint<VipRegistrationPrintModelS>(printobj, "VipRegistrationRenderer");
                    }));
                    #endregion
                    }
                    catch (Exception)
                    {
                    }
                    return true;
                }

                // -2, -3 and -4 mean a duplicate card number, phone or certificate number; any
                // other negative code returns false without a message.
                var shortMessage = string.Empty;
                if (memberId == -2)
                {
                    shortMessage = "卡号已存在，请重新输入";
                }
                else if (memberId == -3)
                {
                    shortMessage = "手机号已存在，请重新输入";
                }
                else if (memberId == -4)
                {
                    shortMessage = "身份证号已存在，请重新输入";
                }

                if (!string.IsNullOrEmpty(shortMessage))
                {
                    NotificationShow.ShowWarningBox(shortMessage);
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取PMS来源的会员登记打印数据
        /// </summary>
        /// <returns></returns>
        private VipRegistrationPrintModelS GetPmsSource(string CardNo)
        {
            return MemberConnect.GetVIPRegistrationDataSource(CardNo, StockUsers.GetStockUser().HotelCode);
        }

        /// <summary>
        /// 获取CY来源的会员登记打印数据
        /// </summary>
        /// <returns></returns>
        private VipRegistrationPrintModelS GetCySource(string CardNo)
        {
            // Phone and remark come from the stored member found by card number; the other fields
            // come from the form and the session user.
            VipRegistrationPrintModelS printobj = new VipRegistrationPrintModelS();

            var MembetItem = MemberConnect.SearchMemberForList(new ALMERO.SvcModel.Member.MemberModel()
            {
                CardNo = CardNo
            }).FirstOrDefault();

            printobj.Name = _VM.GuestModelItem.Name;
            printobj.IDNo = _VM.GuestModelItem.CertNo;
            printobj.Phone = MembetItem.Tel;
            printobj.Address = _VM.GuestModelItem.Address;
            printobj.Remark = MembetItem.Remark;
            printobj.CardType = _VM.SelectMemberType.TypeName;
            printobj.Operator = StockUsers.GetStockUser().Name;
            // The registration time is recorded to the minute.
            printobj.RegistrationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            printobj.HotelName = StockUsers.GetStockUser().SiteName;
            printobj.InvoiceName = "会员登记单";
            printobj.DocType = "HYDJD";
            printobj.DocName = "VipRegistrationDoc";
            return printobj;
        }
        public bool Validation()
        {
            return false;
        }

        /// <summary>
        /// Fills the birthday from the certificate number only while the birthday is empty or
        /// default and ParseCertNoToDate succeeds, so once it is set, later edits to the number
        /// leave it unchanged.
        /// </summary>
        private void CertNoInfo_TextChanged(object sender, TextChangedEventArgs e)
        {
            DateTime birthday = default(DateTime);
            if (_VM.GuestModelItem.CertNo != null && (!_VM.GuestModelItem.Birthday.HasValue || _VM.GuestModelItem.Birthday == default(DateTime))
                                                      && GuestModel.ParseCertNoToDate(_VM.GuestModelItem.CertNo.Trim(), ref birthday) == true)
            {
                _VM.GuestModelItem.Birthday = birthday;
            }
        }

        private void Btn_Read_Click(object sender, RoutedEventArgs e)
        {
            // Reading a card is handed to the view model.
            this._VM.ExecHandReader();
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Runs before the window closes so the view model's timer stops.
            this._VM.StopTimerBeforeClosed();
        }
    }
}
