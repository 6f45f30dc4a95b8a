/*
 * Backs a form that adds or edits a member: it holds one MemberAndGuest pair, fills the guest from
 * an ID card reader, reads and writes member cards, and saves through UserConnect. In auto-reader
 * mode a 5-second timer polls the reader through OnTimedEvent, and the manual command calls that
 * same method once. Handlers hooked in the MemberAndGuest setter recompute IsOk when the card
 * number, name or certificate number changes. AddMember and UpdateMember both run CheckData first,
 * which validates the fields and also copies sex, member type, salesman and name spelling into the
 * models. StopTimerBeforeClosed ends the polling.
 */
using System.Windows;
using Common;
using Common.InterfaceFile.ID;
using Common.ViewModelBase;
using GalaSoft.MvvmLight;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using log4net;
using System.Timers;
using Common.Utils;
using PrintDocument;

namespace MemberManagement.ViewModel
{
    public class AddAndEidtMemberVm : BaseViewModel
    {

        #region 变量

        /// <summary>
        /// 读身份证的系统计时器
        /// </summary>
        private Timer ReaderTimer;

        /// <summary>
        /// Last guest returned by the ID reader; once a new card is accepted it is the very object
        /// stored as MemberAndGuest.TuGuest.
        /// </summary>
        public TUGuest tempGuest;

        private readonly GetPingyin _getPingyin = new GetPingyin();

        /// <summary>
        /// ID reader type from local settings; when it is blank, the constructor starts no polling
        /// timer even in auto mode.
        /// </summary>
        private string dllName = Common.LocalConfigProperties.GetLocalSettingIdReaderType();

        private MemberAndGuest _memberAndGuest;

        /// <summary>
        /// Backing field for IsOk, recomputed from IsValid whenever a watched field changes.
        /// </summary>
        private bool _isOk;

        private bool _IsAuto = true;

        /// <summary>
        /// Set by the two-argument GetValidationError once a non-blank password has been seen;
        /// nothing here resets it, so after one good password the "_password" check in IsValid
        /// keeps passing.
        /// </summary>
        private bool _isPwd;

        private string error;

        /// <summary>
        /// Keys walked by IsValid and ValidatePsd; each one is matched by a case in the
        /// GetValidationError switch rather than being a real property name.
        /// </summary>
        private readonly List<string> ValidatedProperties = new List<string> { "_card_no", "_name", "_cert_no", "_password" };

        private Visibility _IsAutoReader = Visibility.Collapsed;

        /// <summary>
        /// Backing field for CardTypeTbEnabled; it stays true unless the constructor clears it for
        /// an edit without permission.
        /// </summary>
        private bool _CardTypeTbEnabled = true;

        #endregion 变量

        #region 构造方法

        /// <summary>
        /// isAdd is true for a new member. An auto-reader setting of "1", or no setting at all,
        /// means auto mode: the manual read control stays collapsed and a timer starts only if an
        /// ID reader type is configured. Any other value shows the manual control and starts no
        /// timer.
        /// </summary>
        public AddAndEidtMemberVm(bool isAdd)
        {

            if (Common.LocalConfigProperties.GetLocalSettingAutoReader() == "1" || string.IsNullOrEmpty(Common.LocalConfigProperties.GetLocalSettingAutoReader()))
            {
                _IsAuto = true;
                IsAutoReader = System.Windows.Visibility.Collapsed;
                if (!string.IsNullOrWhiteSpace(dllName))
                {
                    GenerateTimer();
                }

            }
            else
            {
                _IsAuto = false;
                IsAutoReader = System.Windows.Visibility.Visible;
            }

            // Editing by a user who lacks the TSQX0089 role permission disables the card type
            // field; adding never disables it.
            if (!isAdd && !User.VerifyRolePerm(Constants.TSQX0089))
            {
                CardTypeTbEnabled = false;
            }
        }

        #endregion 构造方法


        #region 添加手动读取身份证命令

        /// <summary>
        /// 系统按钮命令
        /// </summary>
        public DelegateCommand HandReaderCommand
        {
            // Each read of this property builds a new command, and the command is always
            // executable.
            get { return new DelegateCommand(ExecHandReader, CanExecHandReader); }
        }

        private bool CanExecHandReader()
        {
            return true;
        }

        private void ExecHandReader()
        {
            // Runs one reader poll on the calling thread; the null arguments are fine because
            // OnTimedEvent never reads them.
            OnTimedEvent(null, null);
        }



        #endregion 



        #region 读会员卡

        /// <summary>
        /// The returned card number is written to TuMember.CardNo before the result text is
        /// checked, so a failed read still overwrites the field with whatever ReadCard returned.
        /// Any result other than "Success" is shown as the message.
        /// </summary>
        public void ReadMemberCard()
        {
            string result = null;
            if (!Common.InterfaceFile.Mcard.McardInterface.FileExists())
            {
                // The message goes through the application dispatcher so the method can be called
                // off the UI thread.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.MemberFileNotExists })));
                return;
            }


            MemberAndGuest.TuMember.CardNo = Common.InterfaceFile.Mcard.McardInterface.ReadCard(out result);
            if (!result.Equals("Success"))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = result })));
            }
        }

        #endregion 读会员卡

        #region 制会员卡

        /// <summary>
        /// Returns false, with uid left empty, if the card interface file is missing or MakeCard
        /// reports anything but "Success". On success it writes a check-in log: isissue 0 records a
        /// newly made card under business type Y7-0, and any other value records a reissued card
        /// under Y7-1, both in group Y7.
        /// </summary>
        public bool MakeMemberCard(string cardno, int isissue, out string uid)
        {

            string result = null;
            uid = string.Empty;
            if (!Common.InterfaceFile.Mcard.McardInterface.FileExists())
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.MemberFileNotExists })));
                return false;
            }

            Common.InterfaceFile.Mcard.McardInterface.MakeCard(out result, cardno, out uid);
            if (!result.Equals("Success"))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = result })));
                return false;
            }

            //添加会员日志
            TUCheckInLog uCheckInLog = new TUCheckInLog();
            if (isissue == 0)
            {
                uCheckInLog.Ip = User.GetUser().Ip;
                uCheckInLog.Name = User.GetUser().Name;
                uCheckInLog.BusinessType = "Y7-0";
                uCheckInLog.BusinessDetail = "会员日志(制会员卡成功:/卡号:" + cardno + "/操作时间：" + DateTime.Now + ")";
                uCheckInLog.Bigbusinesstype = "Y7";
                uCheckInLog.CreateTime = DateTime.Now;
                UserConnect.SaveUCheckInLog(uCheckInLog);

            }
            else
            {
                uCheckInLog.Ip = User.GetUser().Ip;
                uCheckInLog.Name = User.GetUser().Name;
                uCheckInLog.BusinessType = "Y7-1";
                uCheckInLog.BusinessDetail = "会员日志(补会员卡成功:/卡号:" + cardno + "/操作时间：" + DateTime.Now + ")";
                uCheckInLog.Bigbusinesstype = "Y7";
                uCheckInLog.CreateTime = DateTime.Now;
                UserConnect.SaveUCheckInLog(uCheckInLog);

            }
            // Unlike the failure messages, this one is shown without going through the dispatcher.
            Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.SUCCESS });


            return true;
        }

        #endregion 

        #region 读身份证方法

        /// <summary>
        /// 生成系统计时器并初始化
        /// </summary>
        private void GenerateTimer()
        {
            // Polls every 5000 ms; System.Timers.Timer raises Elapsed on a thread-pool thread, not
            // on the UI thread.
            ReaderTimer = new Timer();
            //每5秒
            ReaderTimer.Interval = 5000;
            // Hook up the Elapsed event for the timer. 
            ReaderTimer.Elapsed += OnTimedEvent;
            //使 System.Timers.Timer 开始引发 Elapsed 事件。
            ReaderTimer.Start();
        }

        /// <summary>
        /// 计时器执行方法
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Any exception from the reader or the model is only logged, so a failed poll leaves
            // the form unchanged and the timer keeps running.
            try
            {
                string result = null;
                if (!IdInterface.FileExists())
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                        new Action(() => Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Constants.IDFileNotExists })));
                    // Without the ID interface file no poll can succeed, so the timer is stopped
                    // after the message is shown.
                    StopTimerBeforeClosed();
                    return;
                }

                tempGuest = IdInterface.ReadCard(out result);
                // A read is taken only if it has a certificate number and both its name and its
                // certificate number differ from the current guest's. Example: with a current
                // guest of "A"/"1", a card reading "B"/"2" replaces the guest, while "A"/"2" or a
                // repeat of "A"/"1" is ignored.
                if (tempGuest.CertNo != null && tempGuest.Name != MemberAndGuest.TuGuest.Name && tempGuest.CertNo != MemberAndGuest.TuGuest.CertNo)
                {
                    // The current guest's Id is carried over to the newly read guest object.
                    var id = MemberAndGuest.TuGuest.Id;
                    MemberAndGuest.TuGuest = tempGuest;
                    MemberAndGuest.TuGuest.Id = id;
                    // tempGuest is now the same object as TuGuest, so this rewrites the stored
                    // sex: a reader sex of 0 becomes 2 before the sex list lookup.
                    if (tempGuest.Sex == 0)
                    {
                        tempGuest.Sex = 2;
                    }

                    // List.Find returns null when no entry has a matching Id, which leaves
                    // SexModel null.
                    MemberAndGuest.SexModel = MemberAndGuest.SexList.Find(x => x.Id == MemberAndGuest.TuGuest.Sex);
                }
            }
            catch (Exception ex)
            {
                var log = LogManager.GetLogger(typeof(AddAndEidtMemberVm));
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// 域关闭前执行的方法
        /// </summary>
        public void StopTimerBeforeClosed()
        {
            // Acts only on a running timer; a second call, or a call when no timer was created,
            // does nothing.
            if (null != ReaderTimer && ReaderTimer.Enabled)
            {
                ReaderTimer.Stop();
                ReaderTimer.Enabled = false;
                ReaderTimer.Dispose();
            }
        }
        #endregion 读身份证方法

        #region 验证


        /// <summary>
        /// Only CardNo changes trigger a recheck; other member fields leave IsOk untouched.
        /// </summary>
        private void TuMember_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CardNo"))
                IsOk = IsValid;
        }

        /// <summary>
        /// Name and CertNo are the guest fields that IsValid inspects.
        /// </summary>
        private void TuGuest_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Name") || e.PropertyName.Equals("CertNo"))
                IsOk = IsValid;
        }

        /// <summary>
        /// Returns true only when CheckData passes and the save returns a value of 0 or more. A new
        /// member starts with every balance, score and money counter at 0 and state 1. It also
        /// takes the guest's name, copies its phone number to the guest, and records the current
        /// user as creator.
        /// </summary>
        public bool AddMember(string pwd)
        {
            try
            {
                #region 数据检验
                if (!CheckData(pwd))
                    return false;

                #endregion

                #region 赋值操作
                MemberAndGuest.TuMember.Password = pwd;
                MemberAndGuest.TuMember.Name = MemberAndGuest.TuGuest.Name;
                MemberAndGuest.TuGuest.Mobile = MemberAndGuest.TuMember.Tel;
                MemberAndGuest.TuMember.Creater = User.GetUser().UserId;
                MemberAndGuest.TuMember.TotalScore = 0;
                MemberAndGuest.TuMember.TotalConsume = 0;
                MemberAndGuest.TuMember.TotalExchange = 0;
                MemberAndGuest.TuMember.TotalRecharge = 0;
                MemberAndGuest.TuMember.TotalMoney = 0;
                MemberAndGuest.TuMember.Overage = 0;
                MemberAndGuest.TuMember.Present = 0;
                MemberAndGuest.TuMember.RemainPoint = 0;
                MemberAndGuest.TuMember.FreezeMoney = 0;
                MemberAndGuest.TuMember.ConsumeMoney = 0;
                MemberAndGuest.TuMember.MemberState = 1;

                // A member without an expiry date gets one set 20 years from now.
                if (MemberAndGuest.TuMember.InvalidDate == null)
                {
                    MemberAndGuest.TuMember.InvalidDate = DateTime.Now.AddYears(20);
                }
                var result =
                    UserConnect.SaveUMemberAndUGuest(MemberAndGuest.TuMember, MemberAndGuest.TuGuest);

                // The save result is treated as an id: -1 or below counts as failure. Otherwise
                // the id becomes the DataID of the registration print item, which is looked up by
                // card number and hotel code, and the slip is printed.
                if (result > -1)
                {
                    var item =
                        HotelConnect.GetVIPRegistrationDataSource(
                          MemberAndGuest.TuMember.CardNo, User.GetUser().HotelCode);
                    item.DataID = new List<string>(){result.ToString()};
                    CommonPrintNew.Print(item,null);
                    return true;
                }
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.ERROR0 });
                return false;
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions are logged and shown, and the method returns false.
                var log = LogManager.GetLogger(typeof(AddAndEidtMemberVm));
                log.Error("新增会员异常：" + e.Message, e);
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = e.Message });
                return false;
            }

        }

        /// <summary>
        /// Unlike AddMember, this leaves the counters, state, creator and member name as they are
        /// and copies only the password and phone number. The service reply must equal
        /// Constants.SUCCESS; any other reply text is shown as the error.
        /// </summary>
        public bool UpdateMember(string pwd)
        {
            try
            {
                #region 数据检验
                if (!CheckData(pwd))
                    return false;

                #endregion

                #region 赋值操作
                MemberAndGuest.TuMember.Password = pwd;
                MemberAndGuest.TuGuest.Mobile = MemberAndGuest.TuMember.Tel;
                
                var result =
                    UserConnect.UpdateUMemberAndUGuest(MemberAndGuest.TuMember, MemberAndGuest.TuGuest);

                if (result.Equals(Constants.SUCCESS))
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Constants.SUCCESS });
                    return true;
                }
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = result });
                return false;
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions here are shown but not logged.
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = e.Message });
                return false;
            }

        }

        /// <summary>
        /// Checks name, certificate number, card number and password in that order, and stops at
        /// the first blank one with its message. Before returning true it also writes sex, member
        /// type, salesman and name spelling into the models, which the saves then rely on.
        /// </summary>
        private bool CheckData(string pwd)
        {
            if (string.IsNullOrWhiteSpace(MemberAndGuest.TuGuest.Name))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.GUESTNAMENOTNULL });
                return false;
            }
            if (string.IsNullOrWhiteSpace(MemberAndGuest.TuGuest.CertNo))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.GUESTCERTIDNOTNULL });
                return false;
            }
            if (string.IsNullOrWhiteSpace(MemberAndGuest.TuMember.CardNo))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.CARDNONOTNULL });
                return false;
            }
            if (string.IsNullOrWhiteSpace(pwd))
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.PWDNOTNULL });
                return false;
            }
            // A negative sex list id, for example -1, is stored as sex 0.
            if (MemberAndGuest.SexModel.Id < 0)
            {
                MemberAndGuest.TuGuest.Sex = 0;
            }
            else
            {
                MemberAndGuest.TuGuest.Sex = Convert.ToInt16(MemberAndGuest.SexModel.Id);
            }
            // Member type is required; a blank type code fails the check after sex has already
            // been written.
            if (!string.IsNullOrWhiteSpace(MemberAndGuest.TuMemberType.TypeCode))
            {
                MemberAndGuest.TuMember.MemberType = MemberAndGuest.TuMemberType.TypeCode;
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = Common.Constants.MEMBERTYPENOTNULL });
                return false;
            }
            // When no salesman is chosen, an empty string is stored rather than null.
            if (!string.IsNullOrWhiteSpace(MemberAndGuest.ThUser.UserId))
            {
                MemberAndGuest.TuMember.Salesman = MemberAndGuest.ThUser.UserId;
            }
            else
            {
                MemberAndGuest.TuMember.Salesman = "";
            }

            // The spelling is regenerated from the name on every check, so it follows any edit to
            // the name.
            MemberAndGuest.TuGuest.Spell = _getPingyin.Convert(MemberAndGuest.TuGuest.Name, false);
            return true;
        }

        /// <summary>
        /// Created empty on first read, so callers never get null. Setting it subscribes the
        /// validation handlers to the new object's TuGuest and TuMember.
        /// </summary>
        public MemberAndGuest MemberAndGuest
        {
            get
            {
                if (_memberAndGuest == null)
                {
                    _memberAndGuest = new MemberAndGuest();
                }

                return _memberAndGuest;
            }
            set
            {
                _memberAndGuest = value;
                this.RaisePropertyChanged("MemberAndGuest");
                MemberAndGuest.TuGuest.PropertyChanged += new PropertyChangedEventHandler(TuGuest_PropertyChanged);
                MemberAndGuest.TuMember.PropertyChanged += new PropertyChangedEventHandler(TuMember_PropertyChanged);

            }
        }
        public bool IsOk
        {
            get
            {
                return _isOk;
            }
            set
            {
                _isOk = value;
                this.RaisePropertyChanged("IsOk");
            }
        }
        /// <summary>
        /// True only if none of the four keys yields an error; "_password" passes only after
        /// ValidatePsd has set _isPwd.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (string property in ValidatedProperties)
                {
                    if (GetValidationError(property) != null)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Walks the same keys as IsValid, but through the overload that records whether pwd is
        /// non-blank. That overload's password case never sets an error, so the result depends only
        /// on card number, certificate number and name.
        /// </summary>
        public bool ValidatePsd(string pwd)
        {
            foreach (string property in ValidatedProperties)
            {
                if (GetValidationError(property, pwd) != null)
                    return false;
            }

            return true;
        }

        private string GetValidationError(String propertyName)
        {
            // error is a shared field that is reset on each call; only the returned value is used.
            error = null;
            switch (propertyName)
            {
                case "_card_no":
                    error = Validate(MemberAndGuest.TuMember.CardNo);
                    break;
                case "_cert_no":
                    error = Validate(MemberAndGuest.TuGuest.CertNo);
                    break;
                case "_name":
                    error = Validate(MemberAndGuest.TuGuest.Name);
                    break;
                case "_password":
                    if (!_isPwd)
                    {
                        error = "字段不能为空";
                    }
                    break;
            }
            return error;
        }

        private string GetValidationError(String propertyName, string pwd)
        {
            error = null;
            switch (propertyName)
            {
                case "_card_no":
                    error = Validate(MemberAndGuest.TuMember.CardNo);
                    break;
                case "_cert_no":
                    error = Validate(MemberAndGuest.TuGuest.CertNo);
                    break;
                case "_name":
                    error = Validate(MemberAndGuest.TuGuest.Name);
                    break;
                case "_password":

                    break;
            }

            // This runs for each of the four keys, so a single ValidatePsd call with a non-blank
            // password sets _isPwd.
            if (string.IsNullOrEmpty(Validate(pwd)))
            {
                _isPwd = true;
            }
            return error;
        }

        /// <summary>
        /// Returns the "field cannot be empty" text for a missing value and null otherwise.
        /// </summary>
        private string Validate(string pro)
        {
            if (IsStringMissing(pro))
            {
                return "字段不能为空";
            }
            return null;
        }

        private string ValidateNum(string num)
        {
            if (num.Equals("0") || string.IsNullOrEmpty(num))
            {
                return "字段不能为空";
            }
            return null;
        }

        /// <summary>
        /// A whitespace-only value counts as missing: "  " trims to empty and is rejected.
        /// </summary>
        private static bool IsStringMissing(string value)
        {
            return (string.IsNullOrEmpty(value) || value.Trim() == string.Empty);
        }

        #endregion


        /// <summary>
        /// Collapsed in auto-reader mode and Visible in manual mode, as set by the constructor.
        /// </summary>
        public Visibility IsAutoReader
        {
            get { return _IsAutoReader; }
            set
            {
                _IsAutoReader = value;
                this.RaisePropertyChanged("IsAutoReader");
            }
        }

        public bool CardTypeTbEnabled
        {
            get { return _CardTypeTbEnabled; }
            set
            {
                _CardTypeTbEnabled = value;
                this.RaisePropertyChanged("CardTypeTbEnabled");
            }
        }
    }
}
