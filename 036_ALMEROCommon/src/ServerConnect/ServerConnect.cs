/*
 * Static wrappers that each hand a lambda to CommonServiceInvoke.Invoke, typed by a service
 * contract interface and the result type, and return what the lambda's service call returns. They
 * hold no state, so calls can be made in any order. Most take an object of the same type as the
 * returned items, while SearchHotelsWidthLinkCode takes a link code and a session id.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Contracts.Hotel;
using MELREVIO.Server.Contracts.Member;
using MELREVIO.Server.Models.Member;
using System.Collections.ObjectModel;

namespace ALMERO.Common.ServerConnect
{
    public class ServerConnect
    {

        #region 用户
        /// <summary>
        /// 搜索操作员(符合条件的集合)
        /// </summary>
        /// <param name="tuMember"></param>
        /// <returns></returns>
        public static List<TUMember> SearchUMember(TUMember tuMember)
        {
            try
            {
                return CommonServiceInvoke.Invoke<IUMemberService, List<TUMember>>(client =>
                    client.SearchUMember(tuMember));
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so this behaves as if there were no
                // catch.
                throw;
            }
        }
        #endregion

        #region 编码管理
        /// <summary>
        /// 搜索编安代码
        /// </summary>
        /// <param name="think"></param>
        /// <returns></returns>
        public static List<THLink> SearchHLink(THLink think)
        {
            return CommonServiceInvoke.Invoke<IHLinkService, List<THLink>>(client =>
                client.SearchHLink(think));
        }
        #endregion

        #region 托儿所
        /// <summary>
        /// 根据安编码查询托儿所
        /// </summary>
        /// <param name="linkCode"></param>
        /// <returns></returns>
        public static ObservableCollection<THHotel> SearchHotelsWidthLinkCode(string linkCode, string sessionId)
        {
            // Returns an ObservableCollection, unlike the List from SearchHHotel, so WPF lists
            // bound to it can track changes to it.
            return CommonServiceInvoke.Invoke<IHotelService, ObservableCollection<THHotel>>(client =>
               client.SearchHotelsWidthLinkCode(linkCode, sessionId));
        }

        /// <summary>
        /// 查询托儿所
        /// </summary>
        /// <param name="hHotel"></param>
        /// <returns></returns>
        public static List<THHotel> SearchHHotel(THHotel hHotel)
        {
            return CommonServiceInvoke.Invoke<IHotelService, List<THHotel>>(client =>
                client.SearchHHotel(hHotel));
        }
        #endregion
    }
}
