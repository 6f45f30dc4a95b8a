/*
 * Loads the chain record for the current user's LinkCode, with its branch hotels attached, and the
 * full MixSite list, and keeps both in CacheHelper. SearchLinkInfo fetches the chain through the
 * hotel service and converts it with ConvertLinkModel. It then calls SearchLinkHotels, which sends
 * the session id and converts each hotel with ConvertHotelModel, deriving a registration-state
 * string. The chain entry is cached even when the lookup finds nothing, while the site list is
 * cached only when non-empty. Both converters copy fields by name into the client models.
 */
using MELREVIO.Client.Services;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using log4net;
using Model.Common;
using Model.HotelModels;
using Model.LinkModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Common.Utils
{
    /// <summary>
    /// 连锁缓存
    /// </summary>
    public class LinkUtils
    {
        /// <summary>
        /// 查询连锁信息
        /// </summary>
        static public LinkModel SearchLinkInfo()
        {
            LinkModel tlink = new LinkModel();
            if (!CacheHelper.IsContains(casheEnum.link))
            {
                // The cache key does not include the user's LinkCode, so while an entry is cached
                // it is returned no matter which user is current.
                THLink thlink = new THLink() { LinkCode = User.GetUser().LinkCode };
                var list = ServiceConnect.HotelConnect.SearchHLink(thlink);
                if (list != null && list.Count > 0)
                {
                    // Only the first converted record is used when the service returns several,
                    // and its link_code drives the hotel lookup.
                    tlink = ConvertLinkModel(list)[0];
                    ObservableCollection<HotelModel> hotels = SearchLinkHotels(tlink.link_code);
                    tlink.Hotels = hotels;
                }
                else
                {
                    // This empty model is cached too, so a failed or empty lookup is not tried
                    // again until the entry expires, and no Hotels are assigned to it here.
                    tlink = new LinkModel();
                }
                CacheHelper.Add(casheEnum.link, tlink, 480);
            }
            else
            {
                tlink = CacheHelper.Get<LinkModel>(casheEnum.link);
            }
            return tlink;
        }

        /// <summary>
        /// 查询连锁分店
        /// </summary>
        static public List<MixSite> SearchLinkSites()
        {
            List<MixSite> list = new List<MixSite>();
            if (!CacheHelper.IsContains(casheEnum.sites))
            {
                // QueryAllSources receives an empty MixSite and true; a null or empty result is
                // not cached and is fetched again on the next call.
                list = ServiceConnect.HotelConnect.QueryAllSources(new MixSite(), true);
                if (list != null && list.Count > 0)
                {
                    CacheHelper.Add(casheEnum.sites, list, 480);
                }
            }
            else
            {
                list = CacheHelper.Get<List<MixSite>>(casheEnum.sites);
            }
            return list;
        }
        /// <summary>
        /// 转换model
        /// </summary>
        static public ObservableCollection<LinkModel> ConvertLinkModel(ObservableCollection<THLink> tlinks)
        {
            var list = new ObservableCollection<LinkModel>();
            // Each THLink becomes one LinkModel in the same order; a null collection throws on
            // enumeration.
            foreach (var item in tlinks)
            {
                list.Add(new LinkModel()
                {
                    id = item.Id.Value,
                    link_name = item.LinkName,
                    link_code = item.LinkCode,
                    weixin = item.Weixin,
                    sina_weibo = item.SinaWeibo,
                    tc_weibo = item.TcWeibo,
                    server_due_time = item.ServerDueTime,
                    use_due_time = item.UseDueTime,
                    group_tel = item.GroupTel,
                    group_reserve_tel = item.GroupReserveTel,
                    hotel_num = item.HotelNum,
                    group_addr = item.GroupAddr,
                    group_introduce = item.GroupIntroduce,
                    web_addr = item.WebAddr,
                    remark = item.Remark,
                    registercode = item.RegisterCode,
                    version=item.Version,
                    version_type=item.VersionType
                });
            }
            return list;
        }
        /// <summary>
        /// 查询分店
        /// </summary>
        static private ObservableCollection<HotelModel> SearchLinkHotels(string linkCode)
        {
            // The current session id is sent along with the chain code for the hotel query.
            string sessionId = Session.GetSession.SessionId();
            var list = ServiceConnect.HotelConnect.SearchHotelsWidthLinkCode(linkCode, sessionId);
            // A null or empty result gives a new empty collection, so the caller never assigns a
            // null Hotels.
            if (list != null && list.Count > 0)
            {
                return ConvertHotelModel(list);
            }
            return new ObservableCollection<HotelModel>();
        }
        /// <summary>
        /// 转换model
        /// </summary>
        static public ObservableCollection<HotelModel> ConvertHotelModel(ObservableCollection<THHotel> thotels)
        {
            var list = new ObservableCollection<HotelModel>();
            foreach (var item in thotels)
            {
                string strRegCode = string.Empty;
                // A missing RegCode gives "未注册"; otherwise the date check below picks "注册过期" or
                // "已注册".
                if (string.IsNullOrEmpty(item.RegCode))
                {
                    strRegCode = "未注册";
                }
                else
                {
                    // UseDate is compared with the start of today, so a UseDate falling on today
                    // still counts as registered.
                    if (item.UseDate < DateTime.Now.Date)
                    {
                        strRegCode = "注册过期";
                    }
                    else
                    {
                        strRegCode = "已注册";
                    }
                    // This check runs after the date check and only when RegCode is present, so
                    // either listed VersionType overrides even an expired label with "注册码失效".
                    if (item.VersionType == "单店专业版" || item.VersionType == "单店标准版")
                    {
                        strRegCode = "注册码失效";
                    }
                }
                list.Add(new HotelModel()
                {
                    Hotel_logoField = item.HotelLogo,
                    link_code = item.LinkCode,
                    hotel_code = item.HotelCode,
                    name = item.Name,
                    linkman = item.Linkman,
                    tel = item.Tel,
                    fax = item.Fax,
                    address = item.Address,
                    web_addr = item.WebAddr,
                    reserve_tel = item.ReserveTel,
                    create_time = item.CreateTime,
                    remark = item.Remark,
                    service_date = item.ServiceDate,
                    qly_hotel_code = item.QlyHotelCode,
                    regcode = item.RegCode,
                    version_type = item.VersionType,
                    use_date = item.UseDate,
                    regestierState = strRegCode,
                    version=item.Version
                });
            }
            return list;
        }
    }
}
