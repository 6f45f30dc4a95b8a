/*
 * Contract with one operation, which searches unit-type contact records using a TUUnitMediType
 * object as the filter.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUnitMediTypeService
    {
        /// <summary>
        /// 查询单位类型联络方式
        /// </summary>
        [OperationContract]
        List<TUUnitMediType> SearchUUnitMediType(TUUnitMediType uUnitMediType);
    }
}
