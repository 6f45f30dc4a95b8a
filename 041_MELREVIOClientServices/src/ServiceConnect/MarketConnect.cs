/*
 * Client-side calls for marketing data: querying and saving member count-card rules, and querying
 * member upgrade rules. The count-card methods pass data to and from IMAccruleService.
 * SearchMPromotionrule also loads every member type through UserConnect and turns each rule's old
 * and new type codes into display names for the view models it builds.
 */
using ALMERO.SvcModel;
using MELREVIO.Server.Contracts.Market;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Market;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Xml.XPath;
using MELREVIO.Shared;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Shared.Utils;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// 营销管理
    /// </summary>
    public class MarketConnect
    {
        #region 会员次卡数据接收
        /// <summary>
        /// 会员次卡数据接收 查询次卡
        /// </summary>
        /// <param name="mAccrule"></param>
        /// <returns></returns>
        public static ObservableCollection<TMAccrule> SearchMAccrule(TMAccrule mAccrule)
        {
            // ToObservableCollection wraps the service list in a collection that UI bindings can
            // observe.
            return
                CommonServiceInvoke.Invoke<IMAccruleService, List<TMAccrule>>(client => client.SearchMAccrule(mAccrule))
                .ToObservableCollection();
        }

        /// <summary>
        /// 会员次卡数据接收 添加或者更新次卡
        /// </summary>
        /// <param name="mAccrule"></param>
        /// <returns></returns>
        public static string UpdateorAddMAccrule(TMAccrule mAccrule)
        {
            // The service's string reply is passed back unchanged.
            return CommonServiceInvoke.Invoke<IMAccruleService, string>(client => client.UpdateorAddMAccrule(mAccrule));
        }
        #endregion

        #region 会员升级规则
        /// <summary>
        /// 查询升级规则列表
        /// </summary>
        /// <param name="mPromotionrule"></param>
        /// <returns></returns>
        public static ObservableCollection<Model.MPromotionrule> SearchMPromotionrule(TMPromotionrule mPromotionrule)
        {
            try
            {
                ObservableCollection<Model.MPromotionrule> mp = new ObservableCollection<Model.MPromotionrule>();
                List<TMPromotionrule> list = CommonServiceInvoke.Invoke<IMPromotionruleService, List<TMPromotionrule>>(client => client.SearchMPromotionrule(mPromotionrule));
                // A null service result gives null to the caller, while an empty list gives an
                // empty collection.
                if (list == null)
                {
                    return null;
                }
                //取得会员类型列表 根据code查找
                var mt = UserConnect.SearchUMemberType(new Server.Models.User.TUMemberType());
                // Member types are loaded once with an empty filter, and every rule then scans the
                // whole list. For example, a rule with Oldtypecode A and Newtypecode B takes the
                // TypeName of the type coded A as TypeNameOld and of the type coded B as
                // TypeNameNew. A code with no match leaves its name unset, and with duplicate
                // codes the last match wins.
                foreach (TMPromotionrule item in list)
                {
                    var m = new Model.MPromotionrule();
                    foreach (var item1 in mt)
                    {
                        if (item1.TypeCode.Equals(item.Oldtypecode))
                        {
                            m.TypeNameOld = item1.TypeName;
                        }
                        if (item1.TypeCode.Equals(item.Newtypecode))
                        {
                            m.TypeNameNew = item1.TypeName;
                        }
                    }
                    // The rest of the fields are copied one by one, so a new field on
                    // TMPromotionrule only reaches the view model if it is added here.
                    m.Deductpoint = item.Deductpoint;
                    m.HotelCode = item.HotelCode;
                    m.Id = item.Id;
                    m.LastmodTime = item.LastmodTime;
                    m.Needpoint = item.Needpoint;
                    m.Newtypecode = item.Newtypecode;
                    m.Oldtypecode = item.Oldtypecode;
                    m.Operater = item.Operater;
                    m.Remark = item.Remark;
                    m.Needpay = item.Needpay;
                    m.Deductcardcost = item.Deductcardcost;
                    m.IsAuto = item.IsAuto;
                    mp.Add(m);
                }
                return mp;
            }
            catch (Exception)
            {
                // A bare throw rethrows a failure from either service call with its original stack
                // trace.
                throw;
            }
        }
        #endregion
    }
}
