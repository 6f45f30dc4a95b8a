/*
 * Fills a shared MemberAndGuest record so a member can be added or edited, binds it to a view
 * model, and saves through that view model. Init must run before the window is used: it builds the
 * view model, resolves the sex, member type and salesman choices from service lookups, fills in
 * missing dates, and locks the point and balance fields. Button_Click either adds the member,
 * optionally writing a physical card when a reader type is configured, or updates it, logging a
 * promotion record when the card type name changed. Callers read _isRef to know whether anything
 * was saved; IsRegisteredSuccess is set only by a successful add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using MemberManagement.ViewModel;
using Model.UserModels;
using Telerik.Windows.Controls;

namespace MemberManagement.ChildWindow
{
    public partial class AddAndEidtMember
    {
        private AddAndEidtMemberVm _addAndEidtMemberVm;
        private bool _isAdd;
        private String _isGuestConvert;
        /// <summary>
        /// Set to 1 when the reloaded member already has an IsIssue value, otherwise 0; only the
        /// add path writes it.
        /// </summary>
        private int isissue;
        /// <summary>
        /// True after a successful save and false after a failed save or a cancel; it is public so
        /// the caller can read it once the window has closed.
        /// </summary>
        public bool _isRef;
        /// <summary>
        /// Configured member card reader type; when null or empty, card reading and card writing
        /// are both skipped.
        /// </summary>
        string dllName = LocalConfigProperties.GetLocalSettingMemberReaderType();

        public AddAndEidtMember()
        {
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;

        }
  
       

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Checks the live keyboard state rather than e.Key, so the help topic opens whenever
            // F1 is down while any key event arrives.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }

        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point point = e.GetPosition(sender as UIElement);
            // The callback returns Stop on the first result, so only the topmost visual under the
            // click is tested; help opens only when that visual is an Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, result =>
            {
                if (result.VisualHit is Image && (result.VisualHit as Image).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            },
            new PointHitTestParameters(point));
        }

        private void HelpAction() {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Opens the compiled help file next to the executable at one fixed topic.
            System.Windows.Forms.Help.ShowHelp(null, path+"帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "会员.html#7.6.1.1");
        }

        public void Init(MemberAndGuest memberAndGuest, bool isAdd ,String isGuestConvert)
        {
            _isAdd = isAdd;
            _isGuestConvert = isGuestConvert;

            // A new view model is created on each Init call and replaces the DataContext, so
            // bindings point at the latest instance.
            _addAndEidtMemberVm = new AddAndEidtMemberVm(isAdd);
            DataContext = _addAndEidtMemberVm;

            //性别
            var sexList = new List<SexModel>()
            {
                new SexModel(){ Id=1,Sex=Constants.XBN},
                new SexModel(){ Id=2,Sex=Constants.XBV},
            };

            memberAndGuest.SexList = sexList;
            // A missing, zero (none chosen) or negative sex value falls back to the first entry.
            // An id that matches neither entry leaves SexModel null.
            if (memberAndGuest.TuGuest.Sex <= 0 || memberAndGuest.TuGuest.Sex == null)
            {
                memberAndGuest.SexModel = sexList[0];
            }
            else
            {
                memberAndGuest.SexModel = sexList.Find(x => x.Id == memberAndGuest.TuGuest.Sex);
            }

            //取会员类型
            memberAndGuest.MemberTypeObc = ServiceConnect.UserConnect.SearchUMemberType(new MELREVIO.Server.Models.User.TUMemberType
            {
                IsDisable = 0
            });
            // An empty lookup leaves TuMemberType untouched. If the member has no type, the first
            // remaining entry is chosen; otherwise the match is by TypeCode, which gives null when
            // the stored type was filtered out, for example because it is disabled.
            if (memberAndGuest.MemberTypeObc.Any())
            {
                var temp = memberAndGuest.MemberTypeObc.FirstOrDefault(x => x.SystemDefault == "0");
                //会员详细不包含散客
                if (temp != null) memberAndGuest.MemberTypeObc.Remove(temp);
                //添加初始化一个会员等级
                if (string.IsNullOrWhiteSpace(memberAndGuest.TuMember.MemberType))
                {
                    if (memberAndGuest.MemberTypeObc.Any()) memberAndGuest.TuMemberType = memberAndGuest.MemberTypeObc[0];
                }
                else
                {
                    memberAndGuest.TuMemberType = memberAndGuest.MemberTypeObc.FirstOrDefault(x => x.TypeCode == memberAndGuest.TuMember.MemberType);
                }
            }

            //销售员
            memberAndGuest.ThUserObc = ServiceConnect.WareHouseConnect.SearchHUser(new MELREVIO.Server.Models.Hotel.THUser
            {
                Salesman = 1,
                HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).HotelCode,
                Forbidden = 0,
                IsPms = 1
            });
            // The salesman is preselected only when the member already names one; an id missing
            // from the list leaves ThUser null.
            if (memberAndGuest.ThUserObc.Any() && !string.IsNullOrWhiteSpace(memberAndGuest.TuMember.Salesman))
            {
                memberAndGuest.ThUser = memberAndGuest.ThUserObc.FirstOrDefault(x => x.UserId == memberAndGuest.TuMember.Salesman);
            }

            //现场获取一个服务器时间
            if (memberAndGuest.TuMember.GrantDate == null)
            {
                // Grant date comes from the server clock, while the invalid date below uses the
                // local clock.
                memberAndGuest.TuMember.GrantDate = ServiceConnect.HotelConnect.GetDateTime();
            }

            //设置一个临时失效时间(20年后)
            if (memberAndGuest.TuMember.InvalidDate == null)
            {
                memberAndGuest.TuMember.InvalidDate = DateTime.Now.AddYears(20);
            }

            // The record is handed to the view model only after its lists and selections are
            // filled in.
            _addAndEidtMemberVm.MemberAndGuest = memberAndGuest;
            // PasswordBox.Password is not a dependency property, so it is copied in by hand rather
            // than bound.
            PwdBoxTb.Password = memberAndGuest.TuMember.Password;

            //设置积分情况不可编辑
            LjjfTb.IsEnabled = false;
            YdjfBoxTb.IsEnabled = false;
            KyjfBoxTb.IsEnabled = false;
            LjczTb.IsEnabled = false;
            ljzsBoxTb.IsEnabled = false;
            czzsTb.IsEnabled = false;
            KljxfTb.IsEnabled = false;
            KxlhTb.IsEnabled = false;
            YeTb.IsEnabled = false;
            KyyeTb.IsEnabled = false;
            DjjeTb.IsEnabled = false;
            //操作类型为修改 会员的卡号和密码不能修改
            if (!isAdd)
            {
                // When editing, the card number and password stay fixed, so the card number in
                // CardIdTb still identifies the stored member in Button_Click.
                PwdBoxTb.IsEnabled = false;
                CardIdTb.IsEnabled = false;
            }
        }

        public bool IsRegisteredSuccess { get; private set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (this._isAdd)
            {
                // The password is passed in from the box because the view model cannot bind to it.
                // On success the member is reloaded by card number; First throws if the lookup
                // returns nothing.
                if (this._addAndEidtMemberVm.AddMember(this.PwdBoxTb.Password))
                {
                    var memmodel = ServiceConnect.UserConnect.SearchUMember(new MELREVIO.Server.Models.User.TUMember()
                    {
                        CardNo = this.CardIdTb.Text
                    }).First();
                    // For example, a freshly added member with IsIssue null gives isissue 0, which
                    // makes it eligible for card writing below.
                    if (memmodel.IsIssue==null)
                    {
                        isissue = 0;
                    }
                    else
                    {
                        isissue = 1;
                    }
                    this._isRef = true;
                    // A card is written only when the box is checked, the card is not yet issued
                    // and a reader is configured. On success, IsIssue becomes 1 and the Uid
                    // returned by MakeMemberCard is saved. The success message appears only on the
                    // else branch.
                    if (ljfkcb.IsChecked == true && isissue == 0)
                    {
                        if (!string.IsNullOrEmpty(dllName))
                        {
                            string temponoid = string.Empty;
                            if (_addAndEidtMemberVm.MakeMemberCard(this.CardIdTb.Text,isissue,out temponoid))
                            {
                                memmodel.IsIssue = 1;
                                memmodel.Uid =temponoid;
                                ServiceConnect.UserConnect.UpdateUMember(memmodel);
                            }
                        }
                    }
                    else
                    {
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = Constants.SUCCESS });
                    }
                    this.IsRegisteredSuccess = true;//必须设置在此处
                    Close();
                }
                else
                {
                    // On failure the window stays open so the user can correct the input.
                    this._isRef = false;
                }
            }
            else
            {
                // Edit path: the stored member is loaded by card number so its current type can be
                // compared with the type name now shown in CardTypeTb.
                MELREVIO.Server.Models.User.TUMember olmember = ServiceConnect.UserConnect.SearchUMember(new MELREVIO.Server.Models.User.TUMember()
                {
                    CardNo = this.CardIdTb.Text
                }).First();
                string oldMemberType = olmember.MemberType;
                string oldMemberTypeName = ServiceConnect.UserConnect.SearchUMemberType(new MELREVIO.Server.Models.User.TUMemberType() { TypeCode = oldMemberType }).First().TypeName;
                if (oldMemberTypeName != this.CardTypeTb.Text)
                {
                    // The promotion log is saved before UpdateMember runs, so it is written even
                    // when the update then returns false.
                    ServiceConnect.MemberConnect.SaveMPromotionlog(new MELREVIO.Server.Models.Member.TMPromotionLog()
                    {
                        MemberId = olmember.Id,
                        HotelCode = olmember.HotelCode,
                        OldCardType = oldMemberTypeName,
                        CardNumber = olmember.CardNo,
                        NewCardType = this.CardTypeTb.Text,
                        PromotionTime = DateTime.Now,
                        Operator = ((MELREVIO.Server.Models.Hotel.THUser)Common.User.GetUser()).UserId,
                        Remark = "手动修改"
                    });
                    if (this._addAndEidtMemberVm.UpdateMember(this.PwdBoxTb.Password))
                    {
                        this._isRef = true;
                        Close();
                    }
                    else
                    {
                        this._isRef = false;
                    }
                }
                else
                {
                    // The type name is unchanged, so the member is updated without a promotion
                    // log.
                    if (this._addAndEidtMemberVm.UpdateMember(this.PwdBoxTb.Password))
                    {
                        this._isRef = true;
                        Close();
                    }
                    else
                    {
                        this._isRef = false;
                    }
                }

            }
        }

        private void ButtonCanel_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling reports that nothing was saved.
            _isRef = false;
            Close();
        }

        private void PwdBoxTb_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // IsOk is recalculated on every password change from the view model's own validation.
            _addAndEidtMemberVm.IsOk = _addAndEidtMemberVm.ValidatePsd(PwdBoxTb.Password);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(dllName)) {
                // Card reading runs only when a reader type is configured.
                _addAndEidtMemberVm.ReadMemberCard();
            }
        }

        private void RadWindow_PreviewClosed(object sender, WindowPreviewClosedEventArgs e)
        {
            // Stops the view model's timer as the window begins closing.
            _addAndEidtMemberVm.StopTimerBeforeClosed();
        }

      

        private void PhoneTb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any input containing a character other than a digit, '.' or '-'; for example
            // "a" is blocked while "-" and "5" pass. The check is per keystroke, so repeated dots
            // or signs are still accepted.
            var reg = new Regex("[^0-9.-]+"); //正则表达式
            e.Handled = reg.IsMatch(e.Text); ////只能输入数字 和小数点 和负号
        }

        private void PaperTb_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Birthday is filled in only when it is empty and the certificate number has exactly
            // 18 characters. Characters 6 to 13 are read as yyyyMMdd, so "19900215" in that
            // position becomes "1990-02-15".
            if (_addAndEidtMemberVm.MemberAndGuest.TuGuest.Birthday == null && !string.IsNullOrEmpty(_addAndEidtMemberVm.MemberAndGuest.TuGuest.CertNo) && _addAndEidtMemberVm.MemberAndGuest.TuGuest.CertNo.Length == 18)
            {
                DateTime brith;
                string certNo = _addAndEidtMemberVm.MemberAndGuest.TuGuest.CertNo.Substring(6, 4) + "-" + _addAndEidtMemberVm.MemberAndGuest.TuGuest.CertNo.Substring(10, 2) + "-" + _addAndEidtMemberVm.MemberAndGuest.TuGuest.CertNo.Substring(12, 2);
                if (DateTime.TryParse(certNo, out brith))
                {
                    _addAndEidtMemberVm.MemberAndGuest.TuGuest.Birthday = brith;
                    // Parsed dates earlier than 1 January 1753 are discarded, leaving Birthday
                    // null, so a later text change tries again.
                    if (brith < new DateTime(1753,1,1,0,0,0))
                    {
                        _addAndEidtMemberVm.MemberAndGuest.TuGuest.Birthday =null;
                    }
                }
            }
        }



    }
}
