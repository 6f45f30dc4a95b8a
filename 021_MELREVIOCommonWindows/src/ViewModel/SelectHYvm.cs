/*
 * Backs a member-pick dialog. It lists members from the server one page at a time, and the user
 * can either confirm a row or read a physical card. The chosen CheckInCustomer is broadcast
 * through the MVVM Light messenger, and then the SelectCustomer view is asked to close. The
 * constructor runs MemberCardLimit before Refresh, and that order decides whether the first list
 * is filled at all, because MemberCardLimit may switch SearchEnable off from a system parameter.
 * Refresh turns each MemberModel of the returned page into a CheckInCustomer row in CustomerObc.
 * Confirm and card-read send on the "SelectedCustomer" token and then send "CloseSelectCustomer".
 * Cancel sends only the close message.
 */
using ALMERO.SvcModel.Member;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.PageSplit;
using System.Collections.ObjectModel;
using ALMERO.Common.InterfaceFile.Mcard;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;

namespace MELREVIO.CommonWindows.ViewModel {
    public class SelectHYVm : BaseViewModel
    {
        #region 构造函数
        /// <summary>
        /// MemberCardLimit must run before Refresh. It reads _guestState and sets SearchEnable,
        /// which Refresh checks, so swapping the calls would fill the first page even when the
        /// parameter turns searching off. The first load asks for page 1 with 20 rows.
        /// </summary>
        public SelectHYVm(GuestState guestState)
        {
            _guestState = guestState;
            MemberCardLimit();
            Refresh(1,20);

        }

        #endregion 构造函数

        #region 字段属性
        /// <summary>
        /// Set once in the constructor. Only UseType is read, in MemberCardLimit.
        /// </summary>
        private GuestState _guestState;

        /// <summary>
        /// 更新查询
        /// </summary>
        /// <param name="pageindex">起始页码</param>
        /// <param name="pagesize">每页大小</param>
        public void Refresh(int pageindex,int pagesize)
        {
            // The list is emptied before the SearchEnable check, so a disabled search shows an
            // empty list rather than the rows of an earlier search.
            CustomerObc.Clear();
            if (SearchEnable==false)
            {
                return;
            }
            // Filter: members in the normal state, card number taken from SearchText as it stands,
            // either effective state, and a card type that is not disabled.
            MemberModel member = new MemberModel();
            member.MemberState = Convert.ToInt16(MemberState.会员状态正常); //会员状态
            member.CardNo = SearchText;
            member.EffectiveState = Convert.ToInt16(EffectiveState.不限_生效失效);  //生效状态
            member.IsCardTypeDisabled = Convert.ToInt16(StatusFlag.正常); //所属会员类型禁用状态
            // For example, Refresh(1, 20) asks for the first 20 matching members.
            PageUtil page = new PageUtil(pageindex);
            page.Pagesize = pagesize;
            // Page keeps the whole returned DataPage, while only its List is turned into rows
            // below.
            Page = ServerConnect.CommonConnect.SearchMemberManagerForList(member, page);
            var cs = Page.List;
            // Rows are collected in a separate collection and assigned once at the end, so
            // CustomerObc raises a single property change instead of one collection change per
            // row.
            ObservableCollection<CheckInCustomer> obc = new ObservableCollection<CheckInCustomer>();
            foreach (var m in cs)
            {
                CheckInCustomer t = new CheckInCustomer();
                // Every row built here and in ReadCardCom gets CustomerType "1".
                t.CustomerType = "1";
                t.MemberType = m.MemberType;
                t.CustomerCode = m.AccNo;
                t.CardType = m.TypeName;
                t.HotelName = m.HotelName;
                // The plain name goes into CustormerName here, whereas the card-read path joins
                // name, type and card number.
                t.CustormerName = m.Name;
                t.CustormerOther = m.CardNo;
                t.ArchivesNo= m.ArchivesNo;
                t.Mobile = m.Tel;
                obc.Add(t);
            }
            CustomerObc = obc;
        }

        /// <summary>
        /// When UseType is 代使用, the method returns early and leaves SearchEnable at its current
        /// value, which is true by default. Otherwise it looks up the "HY-SYKZ" parameter for the
        /// current user's site and hotel. A FirstValue of "1" disables searching, and any other
        /// value, or no record, enables it.
        /// </summary>
        private void MemberCardLimit()
        {
            if (_guestState.UseType == (int)GuestUserType.代使用)
            {
                return;
            }
            SysParaModel model = ServerConnect.CommonConnect.SearchSysParameter(new SysParaModel
            {
                SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode,
                HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode,
                Code = "HY-SYKZ",
            }).FirstOrDefault();
            // A missing parameter row counts as "not 1", so searching stays enabled.
            if (model!=null&&model.FirstValue== "1")
            {
                SearchEnable = false;
            }
            else
            {
                SearchEnable = true;
            }

        }

        /// <summary>
        /// 可以查询
        /// </summary>
        private bool _SearchEnable=true;
        /// <summary>
        /// When false, Refresh clears the list and returns without querying. Card reading is not
        /// gated by this flag.
        /// </summary>
        public bool SearchEnable
        {
            get { return _SearchEnable; }
            set
            {
                _SearchEnable = value;
                RaisePropertyChanged("SearchEnable");
            }
        }

        /// <summary>
        /// 读卡卡号
        /// </summary>
        private string _ReadCardNo;
        public string ReadCardNo
        {
            get { return _ReadCardNo; }
            set
            {
                _ReadCardNo = value;
                RaisePropertyChanged("ReadCardNo");
            }
        }

        /// <summary>
        /// 读卡命令
        /// </summary>
        private RelayCommand _ReadCardCommand;
        public ICommand ReadCardCommand
        {
            get
            {
                // The command is created on first access and cached in the field, so every read
                // returns the same instance.
                return _ReadCardCommand ?? (_ReadCardCommand = new RelayCommand(param =>
                {
                    ReadCardCom();
                }));
            }
        }

        /// <summary>
        /// First checks the card file with McardInterface.FileExists, then reads a card number. On
        /// "Success" it looks up a normal-state member by that number and rejects three cases: no
        /// match, a lost or cancelled card, or a disabled card type. A match is sent as the
        /// selected customer and the dialog is closed.
        /// </summary>
        private void ReadCardCom()
        {
            #region 会员档案读卡
            //判断主机文件是否存在
            bool isfile = McardInterface.FileExists(1, null, null);
            if (!isfile)
            {
                NotificationShow.ShowWarningBox(Constants.MemberFileNotExists);
                return;
            }
            string error = null;
            // Success is recognised only by the exact, case-sensitive text "Success" in the error
            // output.
            string cardno = McardInterface.ReadCard(out error);
            if (error.Equals("Success"))
            {
                //查询卡号
                MemberModel member = new MemberModel
                {
                    CardNo = cardno,
                    MemberState = Convert.ToInt16(MemberState.会员状态正常),
                };
                // Only the first member returned for the card number is used.
                member = ServerConnect.CommonConnect.SearchMemberInfo(member).FirstOrDefault();
                if (member == null)
                {
                    NotificationShow.ShowWarningBox("没有会员信息！");
                    return;
                }
                // The state is checked against the values the server returned, and a 挂失 or 注销 card
                // stops the selection with a warning.
                if (member.MemberState == Convert.ToInt16(MemberState.会员状态挂失) || member.MemberState == Convert.ToInt16(MemberState.会员状态注销))
                {
                    NotificationShow.ShowWarningBox("该会员卡已挂失或者注销！");
                    return;
                }
                // Any card-type flag other than 正常 blocks the selection.
                if (member.IsCardTypeDisabled!=Convert.ToInt16(StatusFlag.正常))
                {
                    NotificationShow.ShowWarningBox("会员级别已禁用！");
                    return;
                }

                CheckInCustomer t = new CheckInCustomer();
                t.CustomerType = "1";
                t.MemberType = member.MemberType;
                t.CustomerCode = member.AccNo;
                t.CardType = member.TypeName;
                // Name, type name and card number are joined with slashes. For example, Name "A",
                // TypeName "VIP" and CardNo "1001" give "A/VIP/1001".
                t.CustormerName = member.Name +"/" +member.TypeName+"/"+member.CardNo;
                t.CustormerOther= member.CardNo;
                t.ArchivesNo = member.ArchivesNo;
                t.Mobile = member.Tel;

                // The customer is sent typed as object on the "SelectedCustomer" token, so only
                // recipients registered for object with that token receive it. The close request
                // goes only to recipients of type SelectCustomer.
                Messenger.Default.Send<object>(t, "SelectedCustomer");
                Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
                return;
            }
            // Reached for every read result other than "Success", and the reader's own error text
            // is shown unchanged.
            NotificationShow.ShowWarningBox(error);
            #endregion 会员档案读卡
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        private RelayCommand _SearchCommand;
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param =>
                {
                    SearchCom();
                }));
            }
        }

        /// <summary>
        /// Always restarts at page 1 with 20 rows, whatever page was shown before.
        /// </summary>
        private void SearchCom()
        {
            Refresh(1, 20);
        }

        /// <summary>
        /// 确认命令
        /// </summary>
        private RelayCommand _ConfirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param =>
                {
                    ConfirmCom();
                }));
            }
        }

        /// <summary>
        /// SelectCustomer's getter creates an empty CheckInCustomer when nothing is selected, so
        /// confirming without a selection sends a blank customer rather than null.
        /// </summary>
        private void ConfirmCom()
        {
            Messenger.Default.Send<object>(SelectCustomer, "SelectedCustomer");
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        private RelayCommand _CancleCommand;
        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand(param =>
                {
                    CancleCom();
                }));
            }
        }

        /// <summary>
        /// Closes the dialog without sending any selection.
        /// </summary>
        private void CancleCom()
        {
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }

        private ObservableCollection<CheckInCustomer> _customerObc; 
        /// <summary>
        /// Created empty on first read, and Refresh replaces the whole collection on each load.
        /// </summary>
        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get { return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>()); }
            set
            {
                _customerObc = value;
                RaisePropertyChanged("CustomerObc");
            }
        }

        private CheckInCustomer _selectCustomer;
        /// <summary>
        /// Never returns null, because a blank CheckInCustomer is created on first read.
        /// </summary>
        public CheckInCustomer SelectCustomer
        {
            get { return _selectCustomer ?? (_selectCustomer = new CheckInCustomer());}
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }

        private string _searchText;
        /// <summary>
        /// Passed unchanged as the card-number filter in Refresh.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        private DataPage<MemberModel> _page;
        /// <summary>
        /// Holds the last DataPage returned by Refresh, or an empty one before any query.
        /// </summary>
        public DataPage<MemberModel> Page
        {
            get { return _page ?? (_page = new DataPage<MemberModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        #endregion 字段属性
    }
}
