/*
 * Builds the current user's chain-group model from the server and caches it for 480 minutes.
 * SearchLinkInfo fetches THLink rows by the user's LinkCode, maps them with ConvertLinkModel and
 * keeps the first. It then loads that group's hotels through SearchLinkHotels, which maps THHotel
 * rows with ConvertHotelModel and gives each hotel a registration-state label.
 */
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;

namespace ALMERO.Common
{
    /// <summary>
    /// 集团连锁工具类
    /// </summary>
    public class LinkUtils
    {
        /// <summary>
        /// 查询连锁集团信息
        /// </summary>
        /// <returns></returns>
        public static LinkModel SearchLinkInfo()
        {
            LinkModel linkModel = new LinkModel();
            if (!CacheHelper.IsContains(casheEnum.LinkModel))
            {
                ObservableCollection<THLink> TLinks = ALMERO.Common.ServerConnect.ServerConnect.SearchHLink(new THLink { LinkCode = User.GetUser().LinkCode }).ToObservableCollection();
                // With no matching link an empty LinkModel is cached, so the server is not queried
                // again until the entry expires.
                if (TLinks != null && TLinks.Count > 0)
                {
                    // Only the first mapped link is used, and its LinkCode drives the hotel query.
                    linkModel = ConvertLinkModel(TLinks)[0];
                    ObservableCollection<HotelModel> hotels = SearchLinkHotels(linkModel.LinkCode);
                    linkModel.Hotels = hotels;
                }
                else
                {
                    linkModel = new LinkModel();
                }
                // The hotels are stored inside the cached LinkModel, so later calls return the
                // same hotel list until the entry expires.
                CacheHelper.Add(casheEnum.LinkModel, linkModel, 480);
            }
            else
            {
                linkModel = CacheHelper.Get<LinkModel>(casheEnum.LinkModel);
            }
            return linkModel;
        }
        /// <summary>
        /// T_H_Link集合转成LinkModel集合
        /// </summary>
        /// <param name="tlinks"> T_H_Link集合</param>
        /// <returns></returns>
        public static ObservableCollection<LinkModel> ConvertLinkModel(ObservableCollection<THLink> tlinks)
        {
            ObservableCollection<LinkModel> linkModels = new ObservableCollection<LinkModel>();
            // Id is read with .Value, so each THLink passed in needs a non-null Id; the output
            // keeps the input order.
            foreach (THLink tlink in tlinks)
            {
                linkModels.Add(new LinkModel
                {
                    Id = tlink.Id.Value,
                    LinkName = tlink.LinkName,
                    LinkCode = tlink.LinkCode,
                    Weixin = tlink.Weixin,
                    SinaWeibo = tlink.SinaWeibo,
                    TcWeibo = tlink.TcWeibo,
                    ServerDueTime = tlink.ServerDueTime,
                    UseDueTime = tlink.UseDueTime,
                    GroupTel = tlink.GroupTel,
                    GroupReserveTel = tlink.GroupReserveTel,
                    HotelNum = tlink.HotelNum,
                    GroupAddr = tlink.GroupAddr,
                    GroupIntroduce = tlink.GroupIntroduce,
                    WebAddr = tlink.WebAddr,
                    Remark = tlink.Remark,
                    RegisterCode = tlink.RegisterCode,
                    Version = tlink.Version,
                    VersionType=tlink.VersionType
                });
            }
            return linkModels;
        }
        /// <summary>
        /// 查询连锁集团下酒店信息
        /// </summary>
        /// <param name="linkCode">连锁集团Code</param>
        /// <returns></returns>
        private static ObservableCollection<HotelModel> SearchLinkHotels(string linkCode)
        {
            ObservableCollection<THHotel> thotels = ALMERO.Common.ServerConnect.ServerConnect.SearchHotelsWidthLinkCode(linkCode, Session.GetSession.SessionId());
            // A null result and an empty result both become an empty collection, so callers never
            // receive null.
            if (thotels != null && thotels.Count > 0)
            {
                return ConvertHotelModel(thotels);
            }
            return new ObservableCollection<HotelModel>();
        }

        public static ObservableCollection<HotelModel> ConvertHotelModel(ObservableCollection<THHotel> thotels)
        {
            ObservableCollection<HotelModel> hotels = new ObservableCollection<HotelModel>();
            foreach (THHotel thotel in thotels)
            {
                // The registration state is decided in order: no RegCode means unregistered;
                // otherwise a UseDate before today means expired, else registered; a single-store
                // version type then overrides either of those two.
                string regestierState = string.Empty;
                if (string.IsNullOrEmpty(thotel.RegCode))
                {
                    regestierState = "未注册";
                }
                else
                {
                    // UseDate is compared with today's date at midnight, so a UseDate of today at
                    // midnight still counts as registered.
                    if (thotel.UseDate < DateTime.Now.Date)
                    {
                        regestierState = "注册过期";
                    }
                    else
                    {
                        regestierState = "已注册";
                    }
                    // Example: RegCode set, UseDate yesterday and VersionType "单店标准版" first give
                    // "注册过期" and end as "注册码失效". This check runs only when RegCode is present.
                    if (thotel.VersionType == "单店专业版" || thotel.VersionType == "单店标准版")
                    {
                        regestierState = "注册码失效";
                    }
                }

                // Fields are copied one to one; the logo bytes go into Hotel_logoField unchanged.
                hotels.Add(new HotelModel
             {
                 Hotel_logoField = thotel.HotelLogo,
                 link_code = thotel.LinkCode,
                 hotel_code = thotel.HotelCode,
                 name = thotel.Name,
                 linkman = thotel.Linkman,
                 tel = thotel.Tel,
                 fax = thotel.Fax,
                 address = thotel.Address,
                 web_addr = thotel.WebAddr,
                 reserve_tel = thotel.ReserveTel,
                 create_time = thotel.CreateTime,
                 remark = thotel.Remark,
                 service_date = thotel.ServiceDate,
                 qly_hotel_code = thotel.QlyHotelCode,
                 regcode = thotel.RegCode,
                 version_type = thotel.VersionType,
                 use_date = thotel.UseDate,
                 regestierState=regestierState,
                 version = thotel.Version
             });
            }
            return hotels;
        }
    }
}
