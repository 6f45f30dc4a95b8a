namespace MELREVIO.Server.NewModel.Utils
{
    public class CommonEnums
    {
        public CommonEnums()
        { }

        /// <summary>
        /// Each platform has a CASH and a PRE member with adjacent values. The numbers are fixed
        /// and may be stored or exchanged, so do not renumber them.
        /// </summary>
        public enum OTAMediIdentification
        {
            QUNAR_CASH = 0,
            QUNAR_PRE = 1,
            CTRIP_CASH = 2,
            CTRIP_PRE = 3,
            ELONG_CASH = 4,
            ELONG_PRE = 5,
            MEITUAN_CASH = 6,
            MEITUAN_PRE = 7,
            Melrevio_website = 8,
            Melrevio_wechatRoom = 9
        }
    }
}
