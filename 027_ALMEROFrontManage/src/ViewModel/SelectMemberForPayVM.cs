/*
 * Holds the members offered for a payment, ordered so the highest ConsumeMoney comes first, and
 * the member the bound view picks. The order is applied once at construction, and nothing here
 * re-sorts the list when entries change.
 */
using MELREVIO.Shared.BaseModel;
using System.Linq;
using ALMERO.SvcModel.Member;
using System.Collections.ObjectModel;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using MELREVIO.Shared.Thread;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.Utils;

namespace ALMERO.FrontManage.ViewModel
{
    public class SelectMemberForPayVM:BaseViewModel
    {
        private MemberModel _SelectMember;
        private ObservableCollection<MemberModel> _MemberList = new ObservableCollection<MemberModel>();

        /// <summary>
        /// 初始化构造
        /// </summary>
        /// <param name="members"></param>
        public SelectMemberForPayVM(ObservableCollection<MemberModel> members)
        {
            // Sorting goes through the MemberList setter, so the view is notified of the change. A
            // null members argument makes the LINQ call throw. Members with equal ConsumeMoney
            // keep their incoming order because OrderByDescending is stable.
            Init(members);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init(ObservableCollection<MemberModel> members)
        {
            //按消费金额降序排列会员
            MemberList = members.OrderByDescending(p => p.ConsumeMoney).ToObservableCollection();
        }

        /// <summary>
        /// 选中的会员
        /// </summary>
        public MemberModel SelectMember
        {
            get { return _SelectMember; }
            set
            {
                // No equality check is made, so setting the same member again still raises the
                // change notice.
                _SelectMember = value;
                RaisePropertyChanged("SelectMember");
            }
        }
        /// <summary>
        /// 初始化会员列表
        /// </summary>
        public ObservableCollection<MemberModel> MemberList
        {
            get { return _MemberList; }
            set
            {
                _MemberList = value;
                RaisePropertyChanged("MemberList");
            }
        }
    }
}
