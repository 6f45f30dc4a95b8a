/*
 * Wraps a native hotel-lock encoder library, loaded from a fixed path, behind four operations that
 * return text: initialise the device, read a card, write a card and erase a card. Every public
 * operation first passes its Hashtable to Assignment, which copies recognised keys into private
 * fields, and then maps those fields onto native arguments. The instance keeps those fields
 * between calls, so a key left out of a later Hashtable reuses the earlier value. Only InitDevice
 * calls the native Init with software type, port and encoder settings, and the card methods pass
 * no such settings themselves. Each method reports "Success" or the prefix 错误代码： followed by the
 * native return code.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;

namespace LockType.LockAdell
{
    /// <summary>
    /// The native entry points are static and process-wide, so instances differ only in the field
    /// values Assignment has stored in them.
    /// </summary>
    public class LockAdell
    {
        #region 成员变量
        /// <summary>
        /// Fields below are written only by Assignment and keep their values across calls until a
        /// Hashtable supplies the same key again.
        /// </summary>
        private string _lockInterfaceCode; //锁编码接口
        private string _lockUnlock; //开锁方式
        /// <summary>
        /// Nullable, but Assignment stores 0 rather than null when the LockCardNum value is null.
        /// </summary>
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
        /// Holds DateTime.MinValue until LockBeginTime is supplied, and MakeLockCard formats it
        /// either way, giving 000101010000.
        /// </summary>
        private DateTime _lockBeginTime; //卡有效时间开始时间
        private DateTime _lockEndTime; //卡有效时间结束时间

        #endregion

        #region 亚当锁接口
        /// <summary>
        /// 初始化主程序 
        /// </summary>
        /// <param name="software">软体类型 2货软体
        /// </param> 
        /// <param name="server">电脑名或IP</param> 
        /// <param name="username">发卡账号</param> 
        /// <param name="port">串口 1~10</param> 
        /// <param name="Encoder">编码器                         
        /// |1.001.01版本 编码器 C-Looker                                      //编码器参数值就是0 
        /// |2.001.11   华硕26卡片                                             //编码器参数值就是1 
        /// |3.001.22 大洋70卡片                                               //编码器参数值就是2           
        /// |4.001.23 大洋70卡片                                               //编码器参数值就是3 
        /// |5.008.22 TMSoft编码器 16BIT+16BIT     开冷气(如果房间原本无电力可不用开冷气.) (代码39121955)     //编码器参数值就是4 
        /// |6.008.23 TMSoft编码器 32BIT           无冷气(如果房间无电力,钥匙卡无法使用) (代码39518171)   //编码器参数值就是5 
        /// |7.XXXX  共通EASY                      //编码器参数值就是6 
        /// |8.XXXX  OPEN STAR格式11 NTAG          //编码器参数值就是7 
        /// |9.XXXX  bt编码器格式                  //编码器参数值就是8 
        /// |10.XXXX 儒鸿格式                      //编码器参数值就是9 
        /// |11.XXXX 函轩格式                      //编码器参数值就是10 
        /// |12.XXXX 远华201                       //编码器参数值就是11 
        /// |13.XXXX 飞机锁格式                    //编码器参数值就是12 
        /// |14.XXXX 宏一格式                      //编码器参数值就是13 
        /// |15.XXXX 义进格式                      //编码器参数值就是14 
        /// |16.XXXX MEGA16  格式                  //编码器参数值就是15 
        /// |17.XXXX 得凯一代                      //编码器参数值就是16                                                                
        /// </param> 
        /// <param name="TMEncoder">磁编码器 1为有 0为无</param> 
        /// <returns>0为成功 其他为错误代码</returns> 
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "Init",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int Init(int software,
                                string server,
                                string username,
                                int port, int Encoder, int TMEncoder);


        /// <summary>
        /// 写入新卡。 参数 5 预设可半月卡.输入台读卡及清除卡用. 
        /// </summary>
        /// <param name="room">房间号</param>
        /// <param name="gate">锁个数</param>
        /// <param name="stime">有效日期 yyyyMMddHHmmyyyyMMddHHmm</param>
        /// <param name="guestname">入住客人姓名</param>
        /// <param name="guestid">入住客人身份证号码</param>
        /// <param name="lift">电梯管制号</param>
        /// <param name="overflag">加班标识 通常为0  正数一号 负数二号</param>
        /// <param name="Breakfast">早餐标识 通常为0 </param>
        /// <param name="cardno">卡的编号 </param>
        /// <param name="track1">track1-用于储存电梯号(在电梯设置参数件里预先</param>
        /// <param name="track2">track2-用于储存入住客人信息(入住客人姓名[20])</param>
        /// <returns>0表示成功 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "NewKey",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int NewKey(string room,
                                string gate,
                                string stime
                                , string guestname
                                , string guestid
                                , string lift, int overflag
                                , int Breakfast, int cardno
                                , string track1
                                , string track2);

        /// <summary>
        /// 读取卡片内容
        /// </summary>
        /// <param name="room">房间号</param>
        /// <param name="gate">门锁号</param>
        /// <param name="stime">有效日期</param>
        /// <param name="guestname">客人姓名</param>
        /// <param name="guestid">客人身份证号码</param>
        /// <param name="lift">电梯编号</param>
        /// <param name="track1">读卡时保存的磁条1信息用于比对删除卡片内容时用</param>
        /// <param name="track2">读卡时保存的磁条2信息用于比对删除卡片内容时用</param>
        /// <param name="cardno">卡的编号</param>
        /// <param name="st">卡状态如果卡的编号有0说明卡的编号与房间号码设置的不一致</param>
        /// <param name="breakfast">卡片是否有早餐标识</param>
        /// <returns>0表示成功 1 表示卡内无资料 2表示卡片被锁 3表示卡片逾期 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "ReadCard",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int ReadCard(
                                StringBuilder room,
                                 StringBuilder gate,
                                  StringBuilder stime,
                                    StringBuilder guestname,
                                     StringBuilder guestid,
                                    StringBuilder lift,
                                     StringBuilder track1,
                                    StringBuilder track2,
                                    ref int cardno,
                                    ref int st,
                                    ref int breakfast);

        /// <summary>
        /// 按磁条信息删除卡片内容
        /// </summary>
        /// <param name="cardno">卡的编号</param>
        /// <param name="track1">卡片储存的磁条1</param>
        /// <param name="track2">卡片储存的磁条2</param>
        /// <returns>0表示成功 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "EraseCard",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int EraseCard(int cardno, string track1, string track2);

        /// <summary>
        /// 写卡机发声
        /// </summary>
        /// <param name="Sound">0 底嘟 1 高嘟 2 双低嘟 3 读卡音乐 11 写卡音 12 读卡音</param>
        /// <returns>0表示成功 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "Reader_Beep",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int Reader_Beep(int Sound);

        /// <summary>
        /// 设置端口
        /// </summary>
        /// <param name="software">软体类型 2货软体</param>
        /// <param name="port">串口 1~10 </param>
        /// <param name="encoder">编码器 </param>
        /// <param name="tmencoder">磁编码器 1为有 0为无</param>
        /// <returns>0表示成功 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "SetPort",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int SetPort(int software, int port, int encoder, int tmencoder);

        /// <summary>
        /// 卸载指令集
        /// </summary>
        /// <returns>0表示成功 其他为错误代码</returns>
        [DllImport(@"C:\jtelockdll\MainDll.DLL", EntryPoint = "EndSession",
	                    CharSet = CharSet.Ansi,
                        CallingConvention = CallingConvention.StdCall)]
        public static extern int EndSession();
        #endregion

        #region 成员方法

        /// <summary>
        /// 权限验证信息赋值
        /// </summary>
        /// <param name="paramInfo"></param>
        public void Assignment(Hashtable paramInfo)
        {
            // Keys must equal the exact, case-sensitive strings below because Equals compares the
            // key object. Unrecognised keys are skipped, and a key absent from paramInfo leaves
            // its field unchanged. A null paramInfo throws when enumerated.
            foreach (DictionaryEntry de in paramInfo)
            {
                if (de.Key.Equals("LockInterfaceCode"))
                {
                    // ToString on a null value throws NullReferenceException here and in every
                    // other string branch; only LockCardNum treats null specially.
                    this._lockInterfaceCode = de.Value.ToString();
                }
                else if (de.Key.Equals("LockUnlock"))
                {
                    this._lockUnlock = de.Value.ToString();
                }
                else if (de.Key.Equals("LockCardNum"))
                {
                    // A null value becomes 0, while a non-numeric string such as "abc" throws
                    // FormatException from Convert.ToInt32.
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
                    // Accepts a DateTime or a parsable string. A null value yields
                    // DateTime.MinValue, and unparsable text throws FormatException.
                    this._lockBeginTime = Convert.ToDateTime(de.Value);
                }
                else if (de.Key.Equals("LockEndTime"))
                {
                    this._lockEndTime = Convert.ToDateTime(de.Value);
                }
            }
        }

        #region 成员方法

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="paramInfo">
        /// 
        /// ——————————————————————————————————————————————————
        /// 一：计算机名称
        /// 二：连接端口（自定义连接端口）
        /// 三：测试对象
        /// 四：0-自行发卡
        ///    >0-其他发卡
        /// ——————————————————————————————————————————————————
        /// </param>
        /// <param name="cardData">null</param>
        /// <returns>应返回成功表示成功，其他为错误代码</returns>
        public string InitDevice(Hashtable paramInfo, out string cardData)
        {
            // Refreshes the fields from paramInfo before they are read below.
            Assignment(paramInfo);
            // cardData is always null from InitDevice; it exists only to keep the same
            // out-parameter signature as the card methods.
            cardData = null;
            // LockParam2 supplies the software type, LockParam1 the serial port, LockParam3 the
            // encoder index and LockParam4 the magnetic encoder flag. A field never assigned is
            // null and converts to 0. Non-numeric text throws FormatException out of this method
            // instead of producing an error string.
            int software = Convert.ToInt32(_lockParam2);
            // LockInfo is passed through unchanged as the computer name or IP.
            string server = _lockInfo;
            int port = Convert.ToInt32(_lockParam1);
            int Encoder = Convert.ToInt32(_lockParam3);
            int TMEncoder = Convert.ToInt32(_lockParam4);


            // The card-issuing account is the fixed literal TestUser, not a paramInfo value.
            int out1 = LockAdell.Init(software, server, "TestUser", port, Encoder, TMEncoder);
            if(out1 == 0)
            {
                // The beep's return value is ignored, so a failed beep still reports Success.
                Reader_Beep(11);
                return "Success";
            }
            else
            {
                // Failure text is the prefix followed by the native code; for example, a return of
                // 5 gives 错误代码：5.
                return "错误代码：" + out1.ToString();
            }
        }

        /// <summary>
        /// 读卡
        /// </summary>
        /// <param name="paramInfo">
        /// 
        ///  ________________________________________________
        /// </param>
        /// <param name="cardData">卡物理地址</param>
        /// <returns>应返回成功表示成功，其他为错误代码</returns>
        public string ReadLockCard(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            string returnMsg = null;
            // cardData stays null unless the native read returns 0.
            cardData = null;
            // Each buffer has capacity 200 and is marshalled as a writable ANSI buffer that the
            // native ReadCard fills in, so the native side must not write past that capacity.
            StringBuilder room = new StringBuilder(200);
            StringBuilder gate = new StringBuilder(200);
            StringBuilder stime = new StringBuilder(200);
            StringBuilder guestname = new StringBuilder(200);
            StringBuilder guestid = new StringBuilder(200);
            StringBuilder lift = new StringBuilder(200);
            // These are passed by ref so the native call can set the card number, status and
            // breakfast flag in place.
            int cardno = 0, st = 0, breakfast = 0;
            StringBuilder track1 = new StringBuilder(200);
            StringBuilder track2 = new StringBuilder(200);
            try
            {
                // Nonzero codes include card-state results, not only hardware faults. For example,
                // an expired card returns 3 and yields 错误代码：3 with cardData left null.
                int out1 = LockAdell.ReadCard(room, gate, stime, guestname, guestid, lift, track1, track2, ref cardno, ref st, ref breakfast);
                if(out1 == 0)
                {
                    Reader_Beep(12);
                    // Only the room number is handed back; the other buffers are discarded when
                    // the method returns.
                    cardData = room.ToString();
                    returnMsg = "Success";
                }
                else
                {
                    returnMsg = "错误代码：" + out1.ToString();
                }

            }
            catch(Exception)
            {
                // Rethrows the same exception with its stack trace intact, so a marshalling or
                // DLL-load failure reaches the caller and no error string is produced.
                throw;
            }
            return returnMsg;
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
            // cardData stays null when NewKey returns a nonzero code.
            cardData = null;
            string returnMsg = "Success";
            // Room is the LockNum value exactly as Assignment stored it.
            string room = Convert.ToString(_lockNum);
            // Gate and lift are fixed to 00, and guest name, guest id and both track strings go to
            // the native call as null.
            string gate = "00";
            // Validity is the begin time followed by the end time, each formatted as yyyyMMddHHmm
            // and joined into 24 digits. With neither time supplied, both halves are 000101010000.
            string stime = _lockBeginTime.ToString("yyyyMMddHHmm") + _lockEndTime.ToString("yyyyMMddHHmm");
            string guestname = null;
            string guestid = null;
            // LockParam5 feeds the overtime flag; a null field gives 0 and non-numeric text throws
            // FormatException.
            int overBoot = Convert.ToInt32(_lockParam5);
            int Breakfast = 0;
            int cardno = 0;
            string track1 = null;
            string track2 = null;
            string lift = "00";
            

            int out1 = LockAdell.NewKey(room, gate, stime, guestname, guestid, lift, overBoot, Breakfast, cardno, track1, track2);
            if(out1 == 0)
            {
                // Tone 12 is used here as well, the same tone as after a successful read.
                Reader_Beep(12);
                cardData = cardno.ToString();
                returnMsg = "Success";
            }
            else
            {
                // Same failure format as InitDevice, with cardData left null.
                returnMsg = "错误代码：" + out1.ToString();
            }
            return returnMsg;
        }

        /// <summary>
        /// 清空卡
        /// </summary>
        /// <param name="paramInfo">
        /// 
        ///  ____________________________________________
        /// </param>
        /// <param name="cardData"></param>
        /// <returns></returns>
        public string ClearLockCard(Hashtable paramInfo, out string cardData)
        {
            Assignment(paramInfo);
            cardData = null;
            string returnMsg = "Success";
            int cardno = 0;
            string track1 = null;
            string track2 = null;
            // Card number 0 and null track strings are the only inputs; nothing taken from
            // paramInfo reaches EraseCard.
            int out1 = LockAdell.EraseCard(cardno, track1, track2);
            if(out1 == 0)
            {
                Reader_Beep(12);
                // After a successful erase, the native session is closed with EndSession and its
                // return value is ignored. A failed erase leaves the session open.
                LockAdell.EndSession();
                returnMsg = "Success";
            }
            else
            {
                returnMsg = "错误代码：" + out1.ToString();
            }
            return returnMsg;
        }
        #endregion
        #endregion
    }
}
