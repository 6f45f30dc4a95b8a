using System;
using System.Collections.Generic;
using System.Collections;
using System.ServiceModel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;

namespace MELREVIO.Server.Contracts.Room
{
    /// <summary>
    /// 房间维修
    /// </summary>
    [ServiceContract]
    public interface IRRepairPlanService
    {
        /// <summary>
        /// 根据条件查询房间维修
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        [OperationContract]
        List<TRRepairPlan> SearchRRepairPlan(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 根据条件查询房间维修,以Hashtable方式返回
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRRepairPlan(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 根据条件删除房间维修
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        [OperationContract]
        String DeleteRRepairPlan(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 根据条件查询房间维修,以Hashtable方式返回
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        [OperationContract]
        IList<Hashtable> QueryRRepairPlanNew(Hashtable hash);

        /// <summary>
        /// 根据条件修改房间维修
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        [OperationContract]
        String UpdateRRepairPlan(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 修改房间维修（供定时任务使用）
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        String UpdateRRepairPlan_Job(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 多个房间修改
        /// </summary>
        /// <param name="rRepairPlanList"></param>
        /// <returns></returns>
        [OperationContract]
        string SaveRRepairPlanByBath(List<TRRepairPlan> rRepairPlanList);

        /// <summary>
        /// 新增房间维修
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <returns></returns>
        [OperationContract]
        String SaveRRepairPlan(TRRepairPlan rRepairPlan);

        /// <summary>
        /// 获取维修记录  只针对维修房类型
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        [OperationContract]
        Page<TRRepairPlan> QueryRepairRecordPage(TRRepairPlan rRepairPlan, PageUtil pageUtil);

        /// <summary>
        /// 获取维修记录（供定时任务使用）
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <param name="pageUtil"></param>
        /// <returns></returns>
        Page<TRRepairPlan> QueryRepairRecordPage_Job(TRRepairPlan rRepairPlan, PageUtil pageUtil);

        /// <summary>
        /// 维修计划查询
        /// </summary>
        /// <param name="rRepairPlan"></param>
        /// <param name="flags">时间类型：时间类型transfertime：计划入住时间；addtime：请修登记时间；remindeftime计划维修时间；repairendtime实际维修时间；</param>
        /// <returns></returns>
        [OperationContract]
        string UpdateRRepairPlanDtate(TRRepairPlan rRepairPlan,string flags);

    }
}
