/*
 * Declares a WCF contract of three parameterless maintenance operations that rewrite stored hotel
 * data in place, each reporting its outcome as a Boolean.
 */
using System;
using System.ServiceModel;

namespace MELREVIO.Server.Contracts.Hotel
{
    [ServiceContract]
    public interface IDataMigService
    {
        #region 酒店处理数据库中的数据
        [OperationContract]
        Boolean UpdateAccNameByMigration();//更新结算对象bug数据(如：XX分公司     显示成XX分部)
        [OperationContract]
        Boolean UpdateInvoiceNameByMigration();//更新发票bug数据(如：对方户名     显示成对方发名)
        [OperationContract]
        Boolean UpdateGuestBirthByMigration();//更新客人生日bug数据
        #endregion
    }
}
