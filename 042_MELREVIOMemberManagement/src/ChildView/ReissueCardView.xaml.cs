/*
 * Card reissue dialog: Init stores the member in ReissueCardVM and sets is_isssue to 1 when the
 * member's Isissue is 1, and to 0 otherwise. Saving looks the card number up on the server, picks
 * the reader type by the user's business source and calls MakeMemberCard with is_isssue as the
 * mode. A successful write marks the server record as issued with the returned uid. A missing card
 * or an empty reader type shows a warning and keeps the window open.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MemberManagement.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.MemberManagement.ServerConnect;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.ChildView
{
    /// <summary>
    /// ReissueCardView.xaml 的交互逻辑
    /// </summary>
    public partial class ReissueCardView
    {
        private ReissueCardVM _VM;
        public bool _isRef;
        /// <summary>
        /// Mode passed to MakeMemberCard: 0 when the card has not been issued, 1 when it has. Init
        /// fills it in, so Init must run before saving.
        /// </summary>
        public int is_isssue;
        private AddMemberManagerVM _addMemberManagerVM = new AddMemberManagerVM();
        public ReissueCardView()
        {
            InitializeComponent();
            _VM = new ReissueCardVM();
            this.DataContext = _VM;
        }

        //保存修改的会员信息
        private void Save_Button(object sender, RoutedEventArgs e)
        {
            #region 新代码
            //查询该卡号对应的卡是否存在
            List<ALMERO.SvcModel.Member.MemberModel> memberList = SysConnect.SearchMemberForList(new ALMERO.SvcModel.Member.MemberModel()
            {
                CardNo = _VM.MemberItem.CardNo
            });
            // No match gives null; with several matches only the first record is updated.
            ALMERO.SvcModel.Member.MemberModel m = memberList.Count == 0 ? null : memberList.First();

            if (m == null)
            {
                NotificationShow.ShowWarningBox("该卡号不存在！");
                return;
            }
            string MReaderType = string.Empty;
            // A null BusinessSource counts as Local, so such users read the reader type from local
            // settings and all others from the print settings.
            if ((StockUsers.GetStockUser().BusinessSource ?? ((short)BusinessSource.Local)) == ((short)BusinessSource.Local))
            {
                MReaderType = ALMERO.Common.LocalConfigProperties.GetLocalSettingMemberReaderType();
            }
            else
            {
                MReaderType = ALMERO.Common.PrintSetConfig.GetMemberReaderType();
            }
            //发卡出卡:重新关联后台
            if (is_isssue == 0)
            {
                //如果发卡设备不为空
                if (!string.IsNullOrEmpty(MReaderType))
                {
                    // Mode 0: after a successful write, Isissue becomes 1 and the new uid is
                    // stored on the server record m, not on _VM.MemberItem.
                    string uid = string.Empty;
                    //进行“出卡补卡”操作
                    if (_addMemberManagerVM.MakeMemberCard(_VM.MemberItem.CardNo, is_isssue, out uid) == true)
                    {
                        m.Isissue = 1;
                        m.Uid = uid;
                        SysConnect.UpdateMember(m);
                    }
                    // The window closes whether or not the write succeeded.
                    this.Close();
                }
                else
                {
                    NotificationShow.ShowWarningBox("没有制卡设备!");
                }
            }
            else//进行取卡操作,
            {
                if (!string.IsNullOrEmpty(MReaderType))
                {
                    // Mode 1: MakeMemberCard runs for every reader type, but its result is saved
                    // to the server only for the MemberWired reader; any other reader just closes
                    // the window.
                    string uid = string.Empty;
                    //进行“取卡”操作
                    bool _issuecard = _addMemberManagerVM.MakeMemberCard(_VM.MemberItem.CardNo, is_isssue, out uid);

                    //判断为有线情况下
                    if (MReaderType == "MemberWired")
                    {
                        if (_issuecard)
                        {
                            m.Isissue = 1;
                            m.Uid = uid;

                            SysConnect.UpdateMember(m);
                        }
                        this.Close();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    NotificationShow.ShowWarningBox("没有制卡设备!");
                }
            }
            #endregion
        }

        private void Canel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void Init(ALMERO.SvcModel.Member.MemberModel member)
        {
            _VM.MemberItem = member;
            if (_VM.MemberItem.Isissue == 1)
            {
                is_isssue = 1;
            }
            else
            {
                is_isssue = 0;
            }
        }
    }
}
