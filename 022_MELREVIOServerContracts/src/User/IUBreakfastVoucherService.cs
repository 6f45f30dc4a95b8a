/*
 * WCF contract for breakfast voucher records, where one TUBreakfastVoucher instance serves both as
 * the search filter and as the entity to delete, update or save. Besides list and paged search, it
 * has a separate operation for abandoning a voucher by hand.
 */
using System.ServiceModel;

using MELREVIO.Server.Models.User;
using System.Collections.Generic;
using MELREVIO.Server.Models.Utils;
using ALMERO.SvcModel;


namespace MELREVIO.Server.Contracts.User
{
    [ServiceContract]
    public interface IUBreakfastVoucherService
    {
        [OperationContract]
        List<TUBreakfastVoucher> SearchBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);

        [OperationContract]
        Page<TUBreakfastVoucher> SearchBreakfastVoucherPage(TUBreakfastVoucher BreakfastVoucherModel, PageUtil page);

        [OperationContract]
        bool DeleteBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);

        [OperationContract]
        bool UpdateBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);

        [OperationContract]
        bool SaveBreakfastVoucher(TUBreakfastVoucher BreakfastVoucherModel);

        [OperationContract]
        bool SaveAbandonedBreakfastByHand(TUBreakfastVoucher BreakfastVoucherModel);
    }
}
