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
            Melrevio_wechatRoom = 9,
            // The names below are what 037 OTA.Common.GetMediIdentification turns into text (the
            // underscores become hyphens), so their spelling matters; the values are the next free.
            T_Merchant = 10,
            T_Distribution = 11,
            C_Merchant = 12,
            C_Distribution = 13,
            T_Baidu_Merchant = 14,
            T_Baidu_Distribution = 15,
            C_Quna_Merchant = 16,
            T_Quna_Distribution = 17,
            Plat_qiancheng = 18,
            Plat_elong = 19
        }
    }
}
