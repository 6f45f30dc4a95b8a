/*
 * Serves commodity lists, commodity categories and settlement entries through CacheHelper, and
 * calls the warehouse or hotel service only when the matching cache key is absent. Each method
 * follows the same steps: check the key, fetch, store with lifetime 480, and return. A result is
 * stored only when it is non-null and non-empty, so an empty or failed fetch is tried again on the
 * next call. The category and settlement lists get a leading placeholder entry before they are
 * cached.
 */
using MELREVIO.Client.Services;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using log4net;
using Model.Common;
using System.Collections.ObjectModel;

namespace Common.Utils
{
    /// <summary>
    /// 商品缓存
    /// </summary>
    public class CommodityCache
    {
        /// <summary>
        /// 查询商品
        /// </summary>
        static public ObservableCollection<TWCommodityClinet> SearchWCommodityClinet(int type, string pointcode, string notpointcode, bool isKZJM = false)
        {
            // The cache key combines type, pointcode, notpointcode and isKZJM, so each
            // combination of filters is cached separately.
            var list = new ObservableCollection<TWCommodityClinet>();
            string key = string.Concat("Commodity", type, "|", pointcode, "|", notpointcode, "|", isKZJM);
            if (!CacheHelper.IsContains(key))
            {
                // The query fixes IsHitShelve to 1 and IsPreviousSet to 0 and passes both point
                // codes and isKZJM to the service; type affects only the cache key.
                list = ServiceConnect.WareHouseConnect.SearchWCommodityClinet(new TWCommodity() { IsHitShelve = 1, IsPreviousSet = 0, BusinessPointCode = pointcode, NotBusinessPointCode = notpointcode }, isKZJM);
                // A null or empty result is returned without caching, so the next call with the
                // same filters queries the service again.
                if (list != null && list.Count > 0)
                {
                    CacheHelper.Add(key, list, 480);
                }
            }
            else
            {
                list = CacheHelper.Get<ObservableCollection<TWCommodityClinet>>(key);
            }

            return list;
        }

        /// <summary>
        /// 商品类别
        /// </summary>
        static public ObservableCollection<TWCommodityCategory> SearchWCommodityCategory()
        {
            var list = new ObservableCollection<TWCommodityCategory>();
            if (!CacheHelper.IsContains(casheEnum.WareHouse))
            {
                list = ServiceConnect.WareHouseConnect.SearchWCommodityCategory(new TWCommodityCategory() { IsDelete = 0 });
                // The placeholder with CategoryCode "0" is inserted before caching, so cached
                // reads already hold it at index 0.
                if (list != null)
                    list.Insert(0, new TWCommodityCategory() { CategoryCode = "0", CategoryName = "全部类别" });
                // Because the placeholder was just added, any non-null list passes this count
                // check, even when the service returned no categories.
                if (list != null && list.Count > 0)
                {
                    CacheHelper.Add(casheEnum.WareHouse, list, 480);
                }
            }
            else
            {
                list = CacheHelper.Get<ObservableCollection<TWCommodityCategory>>(casheEnum.WareHouse);
            }

            return list;
        }

        /// <summary>
        /// 含有销售点的结算方式
        /// </summary>
        static public ObservableCollection<THSettlement> SearchSalePoint()
        {
            var list = new ObservableCollection<THSettlement>();
            if (!CacheHelper.IsContains(casheEnum.salepoint))
            {
                // The ParentCode filter value is passed with its single quotes included in the
                // string.
                list = ServiceConnect.HotelConnect.SearchHSettlement(new THSettlement() { ParentCode = "'YW-SR-XF'" });
                if (list != null)
                    list.Insert(0, new THSettlement() { ParentCode = "0", Name = "全部销售点" });
                // As with categories, the inserted "全部销售点" entry makes any non-null result large
                // enough to cache.
                if (list != null && list.Count > 0)
                {
                    CacheHelper.Add(casheEnum.salepoint, list, 480);
                }
            }
            else
            {
                list = CacheHelper.Get<ObservableCollection<THSettlement>>(casheEnum.salepoint);
            }
            return list;
        }
    }
}
