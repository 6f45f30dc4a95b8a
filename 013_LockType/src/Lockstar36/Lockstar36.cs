/*
 * Drives a second native card-reader library through four operations that return text: initialise,
 * read, issue and cancel a card. Each operation first copies recognised Hashtable keys into
 * private fields via Assignment, then builds native arguments from them. Only InitDevice runs the
 * native init and opens the USB port. The card calls take no port argument and act on the card
 * currently in the reader. Results are "Success", a fixed Chinese failure text from InitDevice, or
 * 错误码： followed by the native code.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;

namespace LockType.Lockstar36
{
    /// <summary>
    /// Its field set and Assignment match LockAdell's, so one Hashtable layout serves both. Here
    /// LockParam2, LockParam3 and LockParam4 carry the init and loss-flag settings.
    /// </summary>
    public class Lockstar36
    {
        #region 成员变量
        /// <summary>
        /// Written only by Assignment; values survive between calls until the same key is supplied
        /// again.
        /// </summary>
        private string _lockInterfaceCode; //锁编码接口
        private string _lockUnlock; //开锁方式
        private int? _lockCardNum; //开门卡数量
        private string _lockBuild; //楼栋
        private string _lockFloor; //楼层
        private string _lockNum; //门牌号
        private string _lockCom; //端口
        private string _lockInfo; //信息
        private string _lockParam1; //参数1
        private string _lockParam2; //参数2
        private string _lockParam3; //参数3
        private string _lockParam4; //参数4
        private string _lockParam5; //参数5
        /// <summary>
        /// Holds DateTime.MinValue until supplied, which MakeLockCard formats as 0101010000.
        /// </summary>
        private DateTime _lockBeginTime; //卡有效时间开始时间
        private DateTime _lockEndTime; //卡有效时间结束时间

        #endregion

        #region 接口
        #region 写入当前所读写的卡
        /// <summary>
        /// 写入当前所读写的卡
        /// </summary>
        /// <param name="CDate">房间号</param>
        /// <param name="CGuest">持卡人</param>
        /// <param name="COperator">操作员</param>
        /// <param name="TLoss">挂失标志，0-正常；1-挂失</param>
        /// <param name="CBgnDate">有效期起始日期</param>
        /// <param name="CEndDate">有效期截止日期</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "IssueCard")]
        public static extern long IssueCard(string CDate, string CGuest, string COperator, int TLoss, string CBgnDate,
            string CEndDate);
        #endregion

        #region 删除当前所读写卡内容
        /// <summary>
        /// 删除当前所读写卡内容
        /// </summary>
        /// <param name="COperator">操作员</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "CancelCard")]
        public static extern int CancelCard(string COperator);
        #endregion

        #region 读取当前所读写的卡信息
        /// <summary>
        /// 读取当前所读写的卡信息
        /// </summary>
        /// <param name="CRoomno">锁找号， 使用时，先定义一字符串，长度大于等于200</param>
        /// <param name="CHolder">持卡人，使用时，先定义一字符串，长度大于等于200</param>
        /// <param name="COperator">操作员，使用时，先定义一字符串，长度大于等于200</param>
        /// <param name="Check_in">入住时间，使用时，先定义一字符串，长度大于等于200</param>
        /// <param name="Check_out">预离时间，使用时，先定义一字符串，长度大于等于200</param>
        /// <param name="nCardNumber">卡号，使用时，先定义一字符串，长度大于等于200</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "ReadCard")]
        public static extern int ReadCard(StringBuilder CRoomno, StringBuilder CHolder, StringBuilder COperator, StringBuilder Check_in, StringBuilder Check_out, StringBuilder nCardNumber);
        #endregion

        #region 飞利浦14443A 卡初始化
        /// <summary>
        /// 飞利浦14443A 卡初始化
        /// </summary>
        /// <param name="SoftType">打开的usb端口数</param>
        /// <param name="SoftPath">函数库的路径</param>
        /// <returns>True - 初始化成功; False - 初始化失败</returns>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "init")]
        public static extern Boolean init(int SoftType, string SoftPath);
        #endregion

        #region 获取DLL或读写器版本信息
        /// <summary>
        /// 获取DLL或读写器版本信息
        /// </summary>
        /// <param name="DLLINFO">DLL或读写器版本信息</param>
        /// <returns>返回值等于-1表示读卡器订制版本不匹</returns>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "GetDLLInfo")]
        public static extern int GetDLLInfo(StringBuilder DLLINFO);
        #endregion

        #region 打开usb端口
        /// <summary>
        /// 打开usb端口
        /// </summary>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "OpenPort")]
        public static extern int OpenPort();
        #endregion

        #region 关闭usb端口
        /// <summary>
        /// 关闭usb端口
        /// </summary>
        [DllImport(@"C:\jtelockdll\ICDLL.dll", EntryPoint = "ClosePort")]
        public static extern int ClosePort();
        #endregion

        #endregion

        #region 成员方法

        /// <summary>
        /// 权限验证信息赋值
        /// </summary>
        /// <param name="paramInfo"></param>
        public void Assignment(Hashtable paramInfo)
        {
            // Matching works as in LockAdell.Assignment: keys must match exactly and
            // case-sensitively, unknown keys are skipped, and null values throw except for
            // LockCardNum, which becomes 0.
            foreach (DictionaryEntry de in paramInfo)
            {
                if (de.Key.Equals("LockInterfaceCode"))
                {
                    this._lockInterfaceCode = de.Value.ToString();
                }
                else if (de.Key.Equals("LockUnlock"))
                {
                    this._lockUnlock = de.Value.ToString();
                }
                else if (de.Key.Equals("LockCardNum"))
                {
                    this._lockCardNum = Convert.ToInt32(de.Value == null ? 0 : de.Value);
                }
                else if (de.Key.Equals("LockBuild"))
                {
                    this._lockBuild = de.Value.ToString();
                }
                else if (de.Key.Equals("LockFloor"))
                {
                    this._lockFloor = de.Value.ToString();
                }
                else if (de.Key.Equals("LockNum"))
                {
                    this._lockNum = de.Value.ToString();
                }
                else if (de.Key.Equals("LockCom"))
                {
                    this._lockCom = de.Value.ToString();
                }
                else if (de.Key.Equals("LockInfo"))
                {
                    this._lockInfo = de.Value.ToString();
                }
                else if (de.Key.Equals("LockParam1"))
                {
                    this._lockParam1 = de.Value.ToString();
                }
                else if (de.Key.Equals("LockParam2"))
                {
                    this._lockParam2 = de.Value.ToString();
                }
                else if (de.Key.Equals("LockParam3"))
                {
                    this._lockParam3 = de.Value.ToString();
                }
                else if (de.Key.Equals("LockParam4"))
                {
                    this._lockParam4 = de.Value.ToString();
                }
                else if (de.Key.Equals("LockParam5"))
                {
                    this._lockParam5 = de.Value.ToString();
                }
                else if (de.Key.Equals("LockBeginTime"))
                {
                    this._lockBeginTime = Convert.ToDateTime(de.Value);
                }
                else if (de.Key.Equals("LockEndTime"))
                {
                    this._lockEndTime = Convert.ToDateTime(de.Value);
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="paramInfo">
        ///  ———————————————————————————————————————————————— 
        /// </param>
        /// <param name="cardData">null</param>
        /// <returns>应返回成功表示成功，其他为错误代码</returns>
        public string InitDevice(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            // cardData is always null from InitDevice.
            cardData = null;
            // LockParam2 is the USB port count and LockParam3 the library path given to init. A
            // null LockParam2 gives 0, and non-numeric text throws FormatException.
            int softType = Convert.ToInt32(_lockParam2);
            string softPath = _lockParam3;
            // OpenPort runs only after init returns true. The two failure texts show which step
            // failed, and neither includes a native code.
            if(init(softType, softPath))
            {
                // OpenPort must return exactly 0; any other value, positive or negative, gives
                // 打开usb失败.
                if (OpenPort() == 0)
                {
                    return "Success";
                }
                else
                {
                    return "打开usb失败";
                }
            }
            else
            {
                return "初始化失败";
            }
            
        }

        /// <summary>
        /// 读卡
        /// </summary>
        /// <param name="paramInfo">
        ///  ________________________________________________
        /// </param>
        /// <param name="cardData">卡物理地址</param>
        /// <returns>应返回成功表示成功，其他为错误代码</returns>
        public string ReadLockCard(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            cardData = null;
            int intResult;
            // Six 200-character buffers, matching the native rule that each output string be at
            // least 200 long.
            StringBuilder CRoomno = new StringBuilder(200), CHolder = new StringBuilder(200),
                COperator = new StringBuilder(200), Check_in = new StringBuilder(200), Check_out = new StringBuilder(200),
                nCardNumber = new StringBuilder(200);
            intResult = ReadCard(CRoomno, CHolder, COperator, Check_in, Check_out, nCardNumber);
            if(intResult == 0)
            {
                // Only the room number is returned; holder, operator, check-in, check-out and card
                // number are dropped.
                cardData = CRoomno.ToString();
                return "Success";
            }
            else
            {
                // This prefix is 错误码：, not LockAdell's 错误代码：, so a caller parsing results from
                // both must accept either.
                return "错误码：" + intResult.ToString();
            }
        }

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="paramInfo">
        /// 
        ///  ————————————————————————————————————————————————
        /// </param>
        /// <param name="cardData">生成卡号</param>
        /// <returns>应返回成功表示成功，其他为错误代码</returns>
        public string MakeLockCard(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            cardData = null;
            string CGuest, COperator, CBgnDate, CEndDate;

            // LockParam4 supplies the loss flag; a null field converts to 0.
            int TLoss = Convert.ToInt32(_lockParam4);
            string CRoomno = _lockNum;
            // Holder and operator are fixed literals, not paramInfo values.
            CGuest = "持卡人";
            COperator = "操作员";
            // Dates use yyMMddHHmm, ten digits with a two-digit year, unlike the 12-digit form
            // LockAdell builds.
            CBgnDate = _lockBeginTime.ToString("yyMMddHHmm");
            CEndDate = _lockEndTime.ToString("yyMMddHHmm");
            long out1 = (int)IssueCard(CRoomno, CGuest, COperator, TLoss, CBgnDate, CEndDate);
            
            // cardData stays null even on success, because no card number is taken from IssueCard.
            if(out1 == 0)
            {
                return "Success";
            }
            else
            {
                return "错误码：" + out1.ToString();
            }
        }

        /// <summary>
        /// 清空卡
        /// </summary>
        /// <param name="paramInfo">
        ///  ____________________________________________
        /// </param>
        /// <param name="cardData"></param>
        /// <returns></returns>
        public string ClearLockCard(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            cardData = null;
            // Cancels whatever card the reader holds, using the fixed operator text. paramInfo
            // only refreshes the fields, and the USB port stays open afterwards.
            int intResult = CancelCard("操作员");
            if(intResult == 0)
            {
                return "Success";
            }
            else
            {
                return "错误码：" + intResult;
            }
        }
        #endregion
    }
}
