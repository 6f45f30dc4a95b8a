/*
 * Abstract contract for each call-billing backend that TelFeeFactory returns. Incoming data is
 * parsed into a TUCallFee record, priced from the called number and call time, and booked as a
 * bill.
 */
using MELREVIO.Server.NewModel.User;

namespace Common.TelephoneFee.TelFee.Base
{
    public abstract class TelFeeBase
    {
        public abstract void Scan();

        /// <summary>
        /// 解析收到的数据，返回话费
        /// </summary>
        public abstract TUCallFee AnalysisReceivedData(string data);

        /// <summary>
        /// 解析消息数据
        /// </summary>
        public abstract void MainAnalysisMethod(string msg);

        /// <summary>
        /// 计算费用
        /// </summary>
        public abstract decimal? CalculationCost(string calledNumber, int? callTime, out int? type);

        /// <summary>
        /// 访客系统添加账单
        /// </summary>
        public abstract long AddTelAccount(TUCallFee tuCallFee);
    }
}
