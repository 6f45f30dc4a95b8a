using System;


namespace MELREVIO.Server.NewModel.Common
{
    /// <summary>
    /// 三方硬件程序配置枚举
    /// </summary>
    [Flags]
   public enum ThirdHardEnums
    {
       /// <summary>
        /// 内宾交互程序
        /// </summary>
        GuestSystem = 0,
       /// <summary>
       /// Itv程序
       /// </summary>
        ItvSystem = 1,
       /// <summary>
       /// Ipad登记机程序
       /// </summary>
        IpadRegister = 2,
       /// <summary>
       /// 导航服务程序
       /// </summary>
        NaviGation = 3,
       /// <summary>
       /// 手环程序
       /// </summary>
        LockMobileSystem = 4,
       /// <summary>
       /// 携住
       /// </summary>
        XiezhuSystem=6,
       /// <summary>
       /// 话机
       /// </summary>
        TelSystem = 7,
        /// <summary>
        /// 电子签字系统
        /// </summary>
        ESignSystem = 8,
       /// <summary>
        /// 财务接口程序
       /// </summary>
        FinancialSeting = 9,
        /// <summary>
        /// 泊车系统程序
        /// </summary>
        ParkSeting = 10,
    }
   /// <summary>
   /// 携住枚举
   /// </summary>
   [Flags]
   public enum XiezhuEnum
   {
       /// <summary>
       /// 携住
       /// </summary>
       携住 = 1,
       // 启用 is matched by name (TypeName) in 033 XiezhuSystems.cs; the number is the next free one.
       启用 = 2,
   }
}
