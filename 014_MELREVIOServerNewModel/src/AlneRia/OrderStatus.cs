using System;

namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// Values are sequential codes, not bits: Cancelled | InHouse gives 3, which equals CheckedOut,
    /// and Confirmed is 0.
    /// </summary>
    [Flags]
    public enum Orderstatus
    {
        /// <summary>
        /// Confirmed :确认
        /// </summary>
        Confirmed =0,
        /// <summary>
        /// Cancelled :取消
        /// </summary>
        Cancelled =1,
        /// <summary>
        /// InHouse :入住
        /// </summary>
        InHouse=2,
        /// <summary>
        /// CheckedOut  : 离店
        /// </summary>
        CheckedOut=3,
        /// <summary>
        /// NoShow: 未到
        /// </summary>
        NoShow=4,
        // Reserved, CheckOut and Cancel are used by 033 AlneriaOrderByException (sent by name as
        // ResStatus) and 008 DestineOrderManagementVM; the numbers are the next free ones.
        Reserved=5,
        CheckOut=6,
        Cancel=7,
    }
}
