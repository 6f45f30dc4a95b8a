using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;

namespace MELREVIO.Server.Contracts.Hotel
{
    /// <summary>
    /// THBusiness的WCF服务接口
    /// </summary>
    [ServiceContract]
    public interface IHBusinessService
    {
        /// <summary>
        /// 查询当日营业数据
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        List<THBusiness> SearchHBusiness(THBusiness hBusiness);

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryHBusiness(THBusiness hBusiness);

        /// <summary>
        /// 未使用
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        string DeleteHBusiness(THBusiness hBusiness);

        /// <summary>
        /// 修改THBusiness
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateHBusiness(THBusiness hBusiness);

        /// <summary>
        /// 保存THBusiness
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveHBusiness(THBusiness hBusiness);

        /// <summary>
        /// 处理THBusiness实体，如果SYSB_ID存在则进行修改，不存在则新增
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [OperationContract]
        string UpdateorAddHBusiness(THBusiness obj);

        /// <summary>
        /// 查询营业数据
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QuerySumBusinessReport(THBusiness hBusiness);

        /// <summary>
        /// 查询营业数据汇总
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        THSumBusiness QuerySumBusiness(THBusiness hBusiness);

        /// <summary>
        /// 当日营业数据
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        List<Hashtable> QueryDailyAccounts(THBusiness hBusiness);

        /// <summary>
        /// 获取所有年份
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectAllYear();

        /// <summary>
        /// 获取所有月份
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> SelectAllMonth();

        /// <summary>
        /// //获取新微客服务器版本
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string ServerVersion();
        /// <summary>
        /// 查询THBusiness中一年中的数据
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        IList<THBusiness> QuerySumBusinessForYear(THBusiness hBusiness);

        /// <summary>
        ///  查询全酒店的营业数据统计
        /// </summary>
        /// <param name="hBusiness"></param>
        /// <returns></returns>
        [OperationContract]
        IList<THBusiness> QueryBusinessForAllHotel(THBusiness hBusiness);

        /// <summary>
        /// 自定义营收报表
        /// </summary>
        /// <param name="rpt"></param>
        /// <returns></returns>
        [OperationContract]
        List<StrDeciResult> QueryCustomBusinessSaleDetail(ReportInPutPar rpt);


        /// <summary>
        /// 自定义营收报表结算款明细
        /// </summary>
        /// <param name="rpt"></param>
        /// <returns></returns>
        [OperationContract]
        List<StrDeciResult> QueryCustomBusinessSettleDetail(ReportInPutPar rpt);
    }


}
