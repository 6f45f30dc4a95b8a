/*
 * Defines two data carriers for a member recharge. MemberRechargeActionModel is read-only once
 * built: its eleven values go in through the full constructor and come out only through getters.
 * RechargeExtInfo is a freely settable holder of an order number, an optional point value, and
 * gift and coupon lists.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.User;

namespace ALMERO.SvcModel.Member
{
    [Serializable]
    public class MemberRechargeActionModel
    {
        private readonly TUMember _member;
        private readonly decimal _rechargeMoney;
        private readonly string _sitecode;
        private readonly string _userid;
        private readonly string _hotelcode;
        private readonly short _businessSource;
        private readonly string _remark;
        private readonly string _authCode;
        private readonly int _rechargetype;
        private readonly decimal _giftMoney;
        private readonly RechargeRoleModel _rechargeRoleModel;

        /// <summary>
        /// Leaves every field at its default (null references, zero amounts and type). Because all
        /// fields are readonly and the properties only have getters, an instance built this way can
        /// never be filled in afterwards.
        /// </summary>
        public MemberRechargeActionModel()
        { }

        /// <summary>
        /// Parameter order does not follow field order: rechargeMoney comes before giftMoney, and
        /// hotelcode, userid and sitecode come after businessSource. Swapping two positional
        /// arguments of the same type still compiles and silently stores amounts or codes in the
        /// wrong fields.
        /// </summary>
        public MemberRechargeActionModel(TUMember member, decimal rechargeMoney, decimal giftMoney, int rechargetype, string authCode, string remark, short businessSource, string hotelcode, string userid, string sitecode, RechargeRoleModel rechargeRoleModel)
        {
            _member = member;
            _rechargeMoney = rechargeMoney;
            _sitecode = sitecode;
            _userid = userid;
            _hotelcode = hotelcode;
            _businessSource = businessSource;
            _remark = remark;
            _authCode = authCode;
            _rechargetype = rechargetype;
            _giftMoney = giftMoney;
            _rechargeRoleModel = rechargeRoleModel;
        }

        public TUMember Member { get { return _member; } }

        public decimal RechargeMoney { get { return _rechargeMoney; } }

        public decimal GiftMoney { get { return _giftMoney; } }

        public int Rechargetype { get { return _rechargetype; } }

        public string AuthCode { get { return _authCode; } }

        public string Remark { get { return _remark; } }

        public short BusinessSource { get { return _businessSource; } }

        public string Hotelcode { get { return _hotelcode; } }

        public string Userid { get { return _userid; } }

        public string Sitecode { get { return _sitecode; } }

        public RechargeRoleModel RechargeRoleModel { get { return _rechargeRoleModel; } }
    }

    public class RechargeExtInfo
    {
        public string OrderNo { get; set; }

        public double? Point { get; set; }

        /// <summary>
        /// Gifts and Coupons start null and each entry pairs a string with an int, so readers must
        /// check for null before iterating.
        /// </summary>
        public List<Tuple<string, int>> Gifts { get; set; }

        public List<Tuple<string, int>> Coupons { get; set; }
    }
}
