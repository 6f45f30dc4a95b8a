namespace SocketBase
{
    public class Enums
    {
		/// <summary>
		/// Byte-sized model codes; values are shared with peers, so renumbering breaks decoding on
		/// the other side.
		/// </summary>
		public enum ClassModel:byte
        {
            Undefine = 0,
			MessageHandle = 1,
			RegisterModel = 2,
            BusinessSendMsg = 3,
            NotificationMsg = 4
        }
        /// <summary>
        /// 消息来源
        /// </summary>
        public enum MsgSource
        {
            SingleHotel = 0, // 单机版
            WeChatWeb,
            Crit,
            Yilong,
            QuNaEr,
            Other,
            QuA,
            OfficalWeb,
            CenterYd,
            // 以下由客户端自己发出（019 MessageEx、053 房态图），接在已有值之后
            当前机器,
            Returned,
            FrontDesk
        }

        /// <summary>
        /// 消息状态
        /// </summary>
		public enum MsgState
        {
            Created = 0x01, 
            Received = 0x04, 
			Handled = 0x08
        }
        public enum MainMsgType
        {
            FwNotice = 1, 
            YdNotice = 2, 
			EmNotice = 3, 
			ROOM_CTRL = 4,
            TV_MSG = 5,
            // 补写：首次提交缺少以下成员，按调用方（027 BottomMsgBarQTVM：客人结账提醒、包厢到时提醒的主类型）写出；
            // 服务端的编号无从得知，6 是推定（接在已用的 1-5 之后）
            /// <summary>
            /// 常规（餐饮提醒）
            /// </summary>
            Routine = 6,
            // 补写：首次提交缺少以下成员，按调用方（040 BottomStatusBarQTViewModel：日钟、临时钟提醒的主类型）写出；
            // 服务端的编号无从得知，7 是推定（接在已用的 1-6 之后）
            /// <summary>
            /// 钟提醒
            /// </summary>
            WatchRemind = 7
        }
        /// <summary>
        /// Numbers are grouped by area (room 1-6, booking 11-14, alerts 21-30); they travel as
        /// ints, so existing values must not change.
        /// </summary>
        public enum SecondMsgType
        {
            UnDefine = 0, 
            /// <summary>
            /// 退房
            /// </summary>
            CheckOut = 1, 
            /// <summary>
            /// 入住
            /// </summary>
            CheckIn = 2,  
            /// <summary>
            /// 待查
            /// </summary>
            ROOM_CHK_WAIT_STATE = 3, 
            /// <summary>
            /// 查房中
            /// </summary>
            ROOM_CHKING_STATE = 4, 
            /// <summary>
            /// 查房OK
            /// </summary>
            ROOM_CHK_OK = 5, 
            /// <summary>
            /// 修改入住记录（041 Msg2Client 按此转发；取房间段下一个空号）
            /// </summary>
            EditCheckInRecord = 6,
            /// <summary>
            /// 预计到店
            /// </summary>
            AddYd = 11, 
            /// <summary>
            /// 修改预约
            /// </summary>
            ModifyYd = 12,  
            /// <summary>
            /// 取消预约
            /// </summary>
            CancelYd = 13, 
            /// <summary>
            /// 预约确认
            /// </summary>
            SureYd = 14, 
            /// <summary>
            /// 钟点房-即将到期
            /// </summary>
            ClockPre = 21, 
            /// <summary>
            /// 钟点房-已到期
            /// </summary>
            ClockIn = 22, 
            /// <summary>
            /// 异地异常登录
            /// </summary>
            ExceptLogin = 23, 
            /// <summary>
            /// 保险柜
            /// </summary>
            ClockBox = 24,

            WXOrderClock = 25,
            /// <summary>
            /// 删除行李寄存（041 Msg2Client 按此转发；取提醒段下一个空号）
            /// </summary>
            DeleteBaggageCheck = 26,
            // 补写：首次提交缺少以下成员，按调用方（027 BottomMsgBarQTVM）写出；服务端的编号无从得知，28 是推定
            // （提醒段 21-26 已用，27 已由 027 的 TableMsgTypeSecond.BPTableSetOnMsg 占用）
            /// <summary>
            /// 客人结账提醒
            /// </summary>
            CheckoutReminding = 28,
            // 补写：首次提交缺少以下成员，按调用方（040 BottomStatusBarQTViewModel 的 WatchRemind 消息）写出；服务端的编号无从得知，
            // 29、30 是推定（提醒段接在 28 之后；与钟点房到期 ClockPre/ClockIn 不同，叫醒闹钟见 043 TUClock）
            /// <summary>
            /// 日钟提醒
            /// </summary>
            R日钟提醒 = 29,
            /// <summary>
            /// 临时钟提醒
            /// </summary>
            L临时钟提醒 = 30
        }

		public enum BizMsgType
		{
			ROOMCODE = 0x01, 
			SYN_MSG = 0x02, 
			TableCode  = 0x04 
		}

        /// <summary>
        /// ALL is 10, not a bit union of the modules; module codes are plain numbers 1-6.
        /// </summary>
        public enum PmsTargetModule
        {
			ALL = 0x0000000A, // 1010 全部
            QT = 0x00000001, // 1
            HT = 0x00000002, // 2
            KC = 0x00000003, // 3
            FW = 0x00000004, // 4
            CW = 0x00000005, // 5
            FG = 0x00000006  // 6
        }

        /// <summary>
        /// Catering module codes sit in the 21-30 range so they do not collide with the PMS codes.
        /// </summary>
        public enum CYTargetModule
        {
            ALL = 30, // 全部
            QT = 21,
            HT = 22,
            KC = 23,
            FW = 24,
            CW = 25,
            FG = 26,
            // 009 Msg2Client 只转发 Basic 到 PMS 之间的模块号，027 以 AshcanManage、消息中心 为消息令牌；取未用的号
            Basic = 20,
            AshcanManage = 27,
            消息中心 = 28,
            PMS = 29
        }

        /// <summary>
        /// This group uses 41-50, again kept apart from the other module ranges.
        /// </summary>
        public enum MFWTargetModule
        {
            ALL = 50, // 全部
            FT = 41,
            FS = 42,
            CF = 43,
            RZ = 44
        }
    }
}
