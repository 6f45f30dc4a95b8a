/*
 * Pairs a member type with a member upgrade rule for binding. Each pair member is a property that
 * builds an empty instance the first time it is read and calls RaisePropertyChanged from
 * ModelsBase with its own name when assigned.
 */
using MELREVIO.Server.Models.Market;
using MELREVIO.Server.Models.User;
using Model;

namespace Model.Member
{
    public class MemberArrcule : ModelsBase
    {
        private TUMemberType _tuMemberType;
        /// <summary>
        /// 会员类型
        /// </summary>
        public TUMemberType TuMemberType
        {
            get
            {
                // Because of this lazy creation, reading never yields null. Assigning null only
                // makes the next read produce a fresh empty TUMemberType.
                if (_tuMemberType == null)
                {
                    _tuMemberType = new TUMemberType();
                }
                return _tuMemberType;
            }
            set
            {
                _tuMemberType = value;
                RaisePropertyChanged("TuMemberType");
            }
        }

        private TMAccrule _tmAccrule;
        /// <summary>
        /// 会员升级规则
        /// </summary>
        public TMAccrule TmAccrule
        {
            get
            {
                // Same lazy pattern as above, so callers can set fields on TmAccrule without
                // checking for null first.
                if (_tmAccrule == null)
                {
                    _tmAccrule = new TMAccrule();
                }
                return _tmAccrule;
            }
            set
            {
                _tmAccrule = value;
                RaisePropertyChanged("TmAccrule");
            }
        }
    }
}
