namespace MELREVIO.Shared.UserCommon
{
    /// <summary>
    /// Flags that show or hide modules and menus for one edition. StockUsers.VerifyByVersiontype
    /// starts from these defaults and changes only the flags an edition differs on.
    /// </summary>
    public class MaleControlByVesersiontype
    {
        /// <summary>
        /// Changing a default here changes every edition that does not set that flag itself.
        /// </summary>
        public MaleControlByVesersiontype()
        {
            // SPMenuItems and YxglzqInterFace are not assigned here and start false; editions only
            // ever set YxglzqInterFace to false.
            Qtmale = true;
            Htmale = true;
            Yxmale = true;
            Xfgmale = true;
            Zcmale = true;
            Cwmale = true;
            Fwmale = true;
            Kcmale = true;
            Ls_Jdmale = true;
            Ls_Hymale = true;
            Ls_Xydwmale = true;
            Ls_Bbzxmale = true;
            Ls_Ydglmale = true;
            // Yxmale is turned off by SX and DP; the Ls_ flags are never changed by any edition.
            Ls_Ksglmale = true;

            YdMenuItems = true;
            RzMenuItems = true;
            DdMenuItems = true;
            ZwMenuItems = true;
            // HyMenuItems and DwMenuItems are turned off by G, SX and DP; KrMenuItems by G and DP.
            HyMenuItems = true;
            DwMenuItems = true;
            // ZjMenuItems is turned off only by the None and unmatched branch.
            ZjMenuItems = true;
            JbMenuItems = true;

            KrMenuItems = true;
            FjMenuItems = true;
            BbMenuItems = true;
            // SX alone turns off KcMenuItems, ZwMenuItems, BgMenuItems, BbMenuItems and
            // ZffsChildItems.
            KcMenuItems = true;
            SzMenuItems = true;
            BgMenuItems = true;
            YxMenuItems = true;
            CrkMenuItems = true;

            ZhMenuItems = true;
            CxMenuItems = true;
            MbMenuItems = true;
            YwMenuItems = true;

            JdMenuItems = true;
            QyMenuItems = true;
            XydwMenuItems = true;
            XtMenuItems = true;
            ZffsChildItems = true;

            // ZwzqInterFace stays on only for G, DP, N, VN, VZU and VZU2.
            ZwzqInterFace = true;
            // DhjfInterFace and AdvancedMarketingInterFace are turned off by TGV5, G, J, SX, DP,
            // V, V2 and L.
            DhjfInterFace = true;
            // BaseMarketingInterFace is off for TGV5, G, J, SX, DP and L; V and V2 set it true,
            // the same as this default.
            BaseMarketingInterFace = true;
            AdvancedMarketingInterFace = true;
            DHMenuItems = true;
            // These six start off. VZU and VZU2 turn all six on; N and VN turn on only conference
            // rooms and price codes.
            CostAndProfitAccounting = false;//成本核算
            EngineeringManagement = false;//工程管理
            BusinessSuperManagement = false;//商务超市管理
            ConferenceRoomManagement = false;//会议室管理
            CashierShiftMode = false;//收银交班模式
            PriceCodeManagement = false;//价格码管理
            // Turned off by TGV5, G, J, SX, DP, V, V2 and L, so it stays on for N, VN, V5, V52,
            // VZU, VZU2 and the default branch.
            BatchBookingOrCheckIn = true;//成批预定/入住
        }

        #region isolated menu
        /// <summary>
        /// 前厅部
        /// </summary>
        public bool Qtmale { get; set; }
        /// <summary>
        /// 合同单位
        /// </summary>
        public bool Htmale { get; set; }
        /// <summary>
        /// 营销部
        /// </summary>
        public bool Yxmale { get; set; }
        /// <summary>
        /// 消费过生日
        /// </summary>
        public bool Xfgmale { get; set; }
        /// <summary>
        /// 餐厅部
        /// </summary>
        public bool Zcmale { get; set; }
        /// <summary>
        /// 财务部
        /// </summary>
        public bool Cwmale { get; set; }
        /// <summary>
        /// 服务部
        /// </summary>
        public bool Fwmale { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public bool Kcmale { get; set; }
        /// <summary>
        /// 经典类型选项
        /// </summary>
        public bool Ls_Jdmale{ get; set; }
        /// <summary>
        /// 海悦类型选项
        /// </summary>
        public bool Ls_Hymale{ get; set; }
        /// <summary>
        /// 现代类型选项
        /// </summary>
        public bool Ls_Xydwmale{ get; set; }
        /// <summary>
        /// 白班早餐类型选项
        /// </summary>
        public bool Ls_Bbzxmale{ get; set; }
        /// <summary>
        /// 夜点管理类型选项
        /// </summary>
        public bool Ls_Ydglmale{ get; set; }
        /// <summary>
        /// 客史管理类型选项
        /// </summary>
        public bool Ls_Ksglmale{ get; set; }
        /// <summary>
        /// 预订  Reservation(营销部)
        /// </summary>
        public bool YdMenuItems { get; set; }
        /// <summary>
        /// 人住 Check-in (营销部)
        /// </summary>
        public bool RzMenuItems { get; set; }
        /// <summary>
        /// 房单 Group Operation(前厅部)
        /// </summary>
        public bool DdMenuItems { get; set; }
        /// <summary>
        /// 钟点房 Hourly Room(前厅部)
        /// </summary>
        public bool ZwMenuItems { get; set; }
        /// <summary>
        /// 会员 Member Card(前厅部)
        /// </summary>
        public bool HyMenuItems { get; set; }
        /// <summary>
        /// 单位 Company(营销部)
        /// </summary>
        public bool DwMenuItems { get; set; }
        /// <summary>
        /// 早教 reading School (服务部) 
        /// </summary>
        public bool ZjMenuItems { get; set; }
        /// <summary>
        /// 经办人 Operated By(营销部)
        /// </summary>
        public bool JbMenuItems { get; set; }

        /// <summary>
        /// 客人 Guest
        /// </summary>
        public bool KrMenuItems { get; set; }
        /// <summary>
        /// 房间状态 Room Status(前厅部)
        /// </summary>
        public bool FjMenuItems { get; set; }
        /// <summary>
        /// 报表 Step-report (前厅部)
        /// </summary>
        public bool BbMenuItems { get; set; }

        /// <summary>
        /// 早餐推广 Promotion breakfast (营销部)
        /// </summary>
        public bool JdMenuItems { get; set; }
        /// <summary>
        /// 签约管理 Contract management (营销部)
        /// </summary>
        public bool QyMenuItems { get; set; }
        /// <summary>
        /// 休闲单位 club (服务部)
        /// </summary>
        public bool XydwMenuItems { get; set; }
        /// <summary>
        /// 系统管理部
        /// </summary>
        public bool XtMenuItems { get; set; }
        /// <summary>
        /// 商品管理部
        /// </summary>
        public bool SPMenuItems { get; set; }
        /// <summary>
        /// 对号校验
        /// </summary>
        public bool DHMenuItems { get; set; }

        #region 赠券/会议/儿童/收银交班相关
        /// <summary>
        /// 赠券管理
        /// </summary>
        public bool ZhMenuItems { get; set; }
        /// <summary>
        /// 赠券销售
        /// </summary>
        public bool CxMenuItems { get; set; }
        /// <summary>
        /// 赠券消费
        /// </summary>
        public bool MbMenuItems { get; set; }
        /// <summary>
        /// 会议酒席
        /// </summary>
        public bool YwMenuItems { get; set; }
        /// <summary>
        /// 冲兑还原
        /// </summary>
        public bool YxMenuItems { get; set; }
        /// <summary>
        /// 成批还原
        /// </summary>
        public bool KcMenuItems { get; set; }
        /// <summary>
        /// 收银交班
        /// </summary>
        public bool SzMenuItems { get; set; }
        /// <summary>
        /// 模板管理
        /// </summary>
        public bool BgMenuItems { get; set; }
        /// <summary>
        /// 模板调用
        /// </summary>
        public bool CrkMenuItems { get; set; }
        #endregion

        #region 余热部分
        /// <summary>
        /// 注销作废(前厅部)
        /// </summary>
        public bool ZwzqInterFace { get; set; }
        /// <summary>
        /// 基础支持
        /// </summary>
        public bool BaseMarketingInterFace { get; set; }
        /// <summary>
        /// 高级营销管理
        /// </summary>
        public bool AdvancedMarketingInterFace { get; set; }
        /// <summary>
        /// 对号校验界面
        /// </summary>
        public bool DhjfInterFace { get; set; }
        /// <summary>
        /// 营销管理于注销界面
        /// </summary>
        public bool YxglzqInterFace { get; set; }
        /// <summary>
        /// 用于未全参估虑支付方式（S系列版本)
        /// </summary>
        public bool ZffsChildItems { get; set; }
        /// <summary>
        /// 成本核算
        /// </summary>
        public bool CostAndProfitAccounting { get; set; }
        /// <summary>
        /// 工程管理
        /// </summary>
        public bool EngineeringManagement { get; set; }
        /// <summary>
        /// 商务超市管理
        /// </summary>
        public bool BusinessSuperManagement { get; set; }
        /// <summary>
        /// 会议室管理
        /// </summary>
        public bool ConferenceRoomManagement { get; set; }
        /// <summary>
        /// 收银交班模式
        /// </summary>
        public bool CashierShiftMode { get; set; }
        /// <summary>
        /// 价格码管理
        /// </summary>
        public bool PriceCodeManagement { get; set; }
        /// <summary>
        /// 成批预定/入住 <remarks>S系列成批预定/入住与注销</remarks>
        /// </summary>
        public bool BatchBookingOrCheckIn { get; set; }
        #endregion
        #endregion
    }
}
