/*
 * Reads call records that a telephone exchange pushes over a serial port, prices each call and
 * saves it, also charging the guest's room account when a setting allows it. Scan sets up the port
 * and attaches CommDataReceived. That handler gathers received text in tempString, cuts out each
 * CRLF-ended record, may append it to a daily text file, and passes it to MainAnalysisMethod.
 * MainAnalysisMethod chains AnalysisReceivedData (fields), CalculationCost (fee from the longest
 * matching area prefix) and AddTelAccount (room and order lookup, then save). The caller supplies
 * the SerialPort, and its NewLine value is the record delimiter.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using Microsoft.Win32;
using Common.TelephoneFee.Util;
using Common.TelephoneFee.TelFee.Base;
namespace Common.TelephoneFee.TelFee.Product
{
    public class Resend:TelFeeBase
    {
        /// <summary>
        /// Directory that receives one appended file per day, named yyyyMMdd.txt. CommDataReceived
        /// skips the write when this is blank or the directory does not exist, but TestString
        /// writes without checking.
        /// </summary>
        private string _filePath = "";
        /// <summary>
        /// Port name such as "COM3". StartSerialPortMonitor only opens the port when this name
        /// appears in the system's port list.
        /// </summary>
        private string _serialNumber ="";
        /// <summary>
        /// Supplied by the caller. Its settings and the DataReceived handler are applied only when
        /// Scan runs.
        /// </summary>
        private SerialPort _serialPort = null;
        /// <summary>
        /// Reallocated on each receive event to exactly the number of bytes available at that
        /// moment.
        /// </summary>
        private byte[] readBuffer;
        private ILog log = LogManager.GetLogger(typeof(Resend));
        private List<byte> tempBuffer = new List<byte>();
        /// <summary>
        /// Text received but not yet handled. A partial record without its CRLF stays here until a
        /// later event completes it.
        /// </summary>
        private string tempString = "";

        public Resend(string filePath,string serialNumber,SerialPort serialPort)
        {
            // Only stores the arguments. The port is not configured or opened until Scan is
            // called.
            _filePath = filePath;
            _serialNumber = serialNumber;
            _serialPort = serialPort;
        }

        public override void Scan()
        {
            // Returns once the port is open. Records are then handled in DataReceived events,
            // which SerialPort raises on its own thread.
            this.StartSerialPortMonitor();
        }

        #region 与话单系统通讯 等待话单系统推送话单数据

        /// <summary>
        /// 打开串行端口
        /// </summary>
        private void StartSerialPortMonitor()
        {
            // Passing false lists ports through SerialPort.GetPortNames rather than the registry.
            List<String> listForCom = this.GetCOMList(false);
            // On either failure the method returns before attaching the handler, so no records are
            // ever received and the problem only shows in the log.
            if (listForCom.Count == 0)
            {
                log.Info("当前设备不存在串行端口！");
                return;
            }
            else if (!listForCom.Contains(_serialNumber))
            {
                log.Info("当前设备不存在配置的串行端口！");
                return;
            }

            // These settings must be applied before Open. NewLine is also the delimiter
            // CommDataReceived splits records on.
            _serialPort.PortName = _serialNumber;
            _serialPort.BaudRate = 2400;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.Parity = Parity.None;
            _serialPort.NewLine = "\r\n";

            //单字节接受开关
            _serialPort.ReceivedBytesThreshold = 1;

            //接受中断触发程序DataReceived+回车EventArgs
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(CommDataReceived);
            try
            {
                // The handler is attached before Open. If Open throws, the failure is only logged
                // and the handler stays attached to a closed port.
                _serialPort.Open();
            }
            catch (Exception ex)
            {
                log.Info("串行端口打开失败！具体原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 接收返回消息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {            
                // Reads only what is buffered now. A record can arrive split across several
                // events, which is why the text accumulates in tempString.
                int readLength = _serialPort.BytesToRead;
                if (readLength > 0)
                {
                    readBuffer = new byte[readLength];
                    _serialPort.Read(readBuffer, 0, readLength);
                    // Bytes are decoded with the system default encoding before they are joined to
                    // the pending text.
                    tempString += Encoding.Default.GetString(readBuffer, 0, readLength);
                    if (tempString.Contains(_serialPort.NewLine))
                    {
                        log.Info("接受话单消息：" + tempString);
                        // Handles every complete record in the buffer. For example, "A\r\nB\r\nC"
                        // yields "A\r\n" and then "B\r\n", and leaves "C" for the next event.
                        while (tempString.Contains(_serialPort.NewLine))
                        {
                            // The extracted record keeps its trailing CRLF, so the split in
                            // AnalysisReceivedData sees it on the last field.
                            string msg = tempString.Substring(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                            log.Info("完整的话单信息：" + msg);

                            //当话单数据获取不到时，把话单数据保存到当天的日志中
                            if (!string.IsNullOrWhiteSpace(_filePath) && Directory.Exists(_filePath))
                            {
                                string nowDate = DateTime.Now.ToString("yyyyMMdd");
                                // Opens in append mode so all records from one day land in the
                                // same file. WriteLine adds a second line ending after the
                                // record's own CRLF.
                                FileStream fs = new FileStream(_filePath + "\\" + nowDate + ".txt", FileMode.Append, FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs);
                                sw.WriteLine(msg);
                                sw.Close();
                                fs.Close();
                            }

                            // The inner catch keeps one bad record from stopping the rest. The
                            // record is still removed from the buffer below.
                            try
                            {
                                MainAnalysisMethod(msg);
                            }
                            catch (Exception ex)
                            {
                                log.Error("话单处理异常：" + msg, ex);
                            }
                            // Drops the handled record, including its delimiter, so the loop moves
                            // on to the next one.
                            tempString = tempString.Remove(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info("接收返回消息异常！具体原因：" + ex.Message);
                // A read failure throws away everything buffered; a record that fails in parsing,
                // pricing or saving is skipped on its own above.
                tempString = "";
            }
        }

        /// <summary>
        /// 串行端口检查
        /// </summary>
        /// <param name="isUseReg"></param>
        /// <returns></returns>
        private List<String> GetCOMList(bool isUseReg)
        {
            // If listing fails, whatever was collected before the exception is returned and the
            // error is only logged.
            List<string> list = new List<string>();
            try
            {
                if (isUseReg)
                {
                    RegistryKey keyForCom1 = Registry.LocalMachine;
                    // In the registry branch, the value data under SERIALCOMM (the port names) is
                    // collected, not the value names.
                    RegistryKey keyForCom = keyForCom1.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                    foreach (string sName in keyForCom.GetValueNames())
                    {
                        string sValue = keyForCom.GetValue(sName).ToString();
                        list.Add(sValue);
                    }
                }
                else
                {
                    foreach (string port in SerialPort.GetPortNames())
                    {
                        list.Add(port);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info("串行端口检查异常！", ex);
            }

            return list;
        }

        #endregion


        #region 方法区

        /// <summary>
        /// 解析话单流水数据并保存
        /// </summary>
        /// <param name="msg">话单流水数据</param>
        public override void MainAnalysisMethod(string msg)
        {
            // Exceptions from parsing, pricing or saving are not caught here. They reach the
            // caller, which logs them for each record.
            TUCallFee callFee = AnalysisReceivedData(msg);
            if (callFee != null)
            {
                Nullable<int> type;
                // The fee and the plan type both come from the same matched setting. Both stay
                // null when no area prefix matches.
                callFee.Amount = CalculationCost(callFee.CalledNumber, callFee.CallTime, out type);
                callFee.Type = type;
                AddTelAccount(callFee);
            }
        }

        /// <summary>
        /// 测试解析代码
        /// </summary>
        /// <param name="ms"></param>
        private void TestString(string ms)
        {
            // Runs the given text through the same split-and-process loop as CommDataReceived,
            // with a literal CRLF. It writes the daily file without the directory check and has no
            // catch for each record.
            tempString += ms;
            if (tempString.Contains("\r\n"))
            {
                Thread.Sleep(800);
                log.Info("接受话单消息为：" + tempString);
                while (tempString.Contains("\r\n"))
                {
                    string msg = tempString.Substring(0, tempString.IndexOf("\r\n") + "\r\n".Length);

                    string nowDate = DateTime.Now.ToString("yyyyMMdd");
                    FileStream fs = new FileStream(_filePath + "\\" + nowDate + ".txt", FileMode.Append, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine(msg);
                    //关闭资源
                    sw.Close();
                    fs.Close();
                    MainAnalysisMethod(msg);
                    tempString = tempString.Remove(0, tempString.IndexOf("\r\n") + "\r\n".Length);
                }
            }
        }

        /// <summary>
        /// 解析从设备获取的数据
        /// </summary>
        public override TUCallFee AnalysisReceivedData(string msg)
        {
            TUCallFee tuCallFee = null;
            log.Info("话单数据:" + msg);
            // Splits on single spaces with empty entries kept, so the column positions below
            // depend on the exact spacing the exchange sends. A record needs at least 19 pieces,
            // or indexing throws and CommDataReceived skips the record.
            string[] telArray = msg.Split(' ');
            if (telArray.Length != 0)
            {
                tuCallFee = new TUCallFee();
                //通话开始时间
                string sTime = telArray[16];
                // Fields 16 and 17 carry the start date and time. Field 16 is tried first as a
                // full date and time, and the positional parse below reads both fields.
                string sTime1 = telArray[17];
                DateTime checkInTime1;
                if (DateTime.TryParseExact(sTime, "yyyy/MM/dd HH:mm:ss", new CultureInfo("zh-CN", true), DateTimeStyles.AllowInnerWhite, out checkInTime1))
                {
                    tuCallFee.CallStartTime = checkInTime1;
                    log.Info("1通话开始时间：" + sTime);
                }
                else
                {
                    // Reads by fixed position (year at 0-3, month at 5-6, day at 8-9), so the
                    // separator characters are never checked.
                    int year = int.Parse(sTime.Substring(0, 4));
                    int month = int.Parse(sTime.Substring(5, 2));
                    int day = int.Parse(sTime.Substring(8, 2));

                    // The time field is read the same way: hours at 0-1, minutes at 3-4, seconds
                    // at 6-7. For example, "14:05:09" gives 14, 5 and 9.
                    int hour = int.Parse(sTime1.Substring(0, 2));
                    int minute = int.Parse(sTime1.Substring(3, 2));
                    int second = int.Parse(sTime1.Substring(6, 2));
                    tuCallFee.CallStartTime = new DateTime(year, month, day, hour, minute, second);
                    log.Info("2通话开始时间：" + sTime+sTime1);
                }
                // Stamped with the local clock when the record is parsed, not with any time taken
                // from the exchange.
                tuCallFee.CreateTime = DateTime.Now;
                //通话时间
                tuCallFee.CallTime = Convert.ToInt32(telArray[18]);
                // The extension (field 2) is later matched against the room's TelExt, and the
                // dialled number (field 4) against the area prefixes.
                tuCallFee.ExtentionNumber = telArray[2];
                tuCallFee.CalledNumber = telArray[4];
                // The starting state is 1. AddTelAccount changes it to 0 when it finds an order
                // for the room.
                tuCallFee.State = 1;
                // The hotel code comes from the logged-in user, which is cast to THUser.
                tuCallFee.HotelCode = ((THUser)User.GetUser()).HotelCode;


                // Filled from the same start fields as CallStartTime, with the call duration in
                // seconds added.
                DateTime checkInTime11;
                if (DateTime.TryParseExact(sTime, "yyyy/MM/dd HH:mm:ss", new CultureInfo("zh-CN", true), DateTimeStyles.AllowInnerWhite, out checkInTime11))
                {
                    tuCallFee.CallEndTime = checkInTime11.AddSeconds(tuCallFee.CallTime ?? 0);
                    log.Info("1通话结束时间：" + sTime);
                }
                else
                {
                    int year = int.Parse(sTime.Substring(0, 4));
                    int month = int.Parse(sTime.Substring(5, 2));
                    int day = int.Parse(sTime.Substring(8, 2));

                    int hour = int.Parse(sTime1.Substring(0, 2));
                    int minute = int.Parse(sTime1.Substring(3, 2));
                    int second = int.Parse(sTime1.Substring(6, 2));

                    // For example, a start of 14:05:09 with 125 seconds of talk gives an end of
                    // 14:07:14.
                    tuCallFee.CallEndTime = new DateTime(year, month, day, hour, minute, second).AddSeconds(tuCallFee.CallTime ?? 0);
                    log.Info("2通话结束时间：" + sTime);
                }

                log.Info("通话时间：" + telArray[18] + "," + "主叫号码：" + telArray[2] + "," + "被叫号码：" + telArray[4]);
            }
            return tuCallFee;
        }

        /// <summary>
        /// 计算话单电话的费用
        /// </summary>
        /// <param name="calledNumber">被叫号码</param>
        /// <param name="callTime">通话时长</param>
        /// <returns></returns>
        public override Nullable<decimal> CalculationCost(string calledNumber, Nullable<int> callTime, out Nullable<int> type)
        {
            // ServiceCharge is a percentage, so it is divided by this value.
            int hundred = 100;
            //获取话单系统设置的收费参数
            Nullable<decimal> fee = null;
            type = null;
            // Keeps every active setting whose area prefix starts the dialled number, then uses
            // the longest prefix. With overlapping prefixes such as "0" and "010", "010" applies.
            // If nothing matches, the fee and type stay null.
            var list = ServiceConnect.UserConnect.SearchCallFeeSettingForList(new System.Collections.Hashtable { { "IsDelete", 0 } }).Where(p => calledNumber.StartsWith(p.AreaNumber)).ToList();
            if (list.Count > 0)
            {
                TUCallFeeSetting fee1 = list.OrderByDescending(p => p.AreaNumber.Length).FirstOrDefault();
                // DiscountPeriod is read as HHmmHHmm: characters 0-3 are the start and 4-7 the
                // end. A blank value means the discount never applies.
                if (!string.IsNullOrWhiteSpace(fee1.DiscountPeriod))
                {
                    int endHour1 = int.Parse(fee1.DiscountPeriod.Substring(4, 2));
                    int endMinute1 = int.Parse(fee1.DiscountPeriod.Substring(6, 2));

                    int startHour1 = int.Parse(fee1.DiscountPeriod.Substring(0, 2));
                    int startMinute1 = int.Parse(fee1.DiscountPeriod.Substring(2, 2));
                    // An end hour below the start hour means the window crosses midnight, so the
                    // start is placed on the previous day. With "22000700" the window runs from
                    // 22:00 yesterday to 07:00 today, and again from 22:00 today.
                    if (endHour1 - startHour1 < 0)
                    {
                        DateTime stratTime = DateTime.Today.AddDays(-1).AddHours(startHour1).AddMinutes(startMinute1);
                        DateTime endTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endHour1, endMinute1, 0);
                        //话单时间超过设置的免单时间按照非通用性计价
                        decimal time = Math.Max(0m, (Convert.ToDecimal(callTime) - Convert.ToDecimal(fee1.FirstLength)));
                        decimal number = (time / Convert.ToDecimal(fee1.UnitLength));
                        // The discount choice uses the clock at pricing time, not CallStartTime.
                        if ((DateTime.Now > stratTime && DateTime.Now < endTime) || DateTime.Now > stratTime.AddDays(1))
                        {
                            // The first block is charged in full even for calls shorter than
                            // FirstLength, because the remaining time is clamped to zero. A null
                            // ServiceCharge or DiscountPrice makes the whole fee null.
                            Nullable<decimal> baseFee = (fee1.FirstLength ?? 0) * (fee1.FirstPrice ?? 0) + Convert.ToInt32(Math.Ceiling(number)) * fee1.DiscountPrice;
                            fee = baseFee + baseFee * fee1.ServiceCharge / hundred;
                        }
                        else
                        {
                            Nullable<decimal> baseFee = (fee1.FirstLength ?? 0) * (fee1.FirstPrice ?? 0) + Convert.ToInt32(Math.Ceiling(number)) * fee1.UnitPrice;
                            fee = baseFee + baseFee * fee1.ServiceCharge / hundred;
                        }
                    }
                    else
                    {
                        // A window that does not cross midnight uses today's start and end. The
                        // comparisons are strict, so a record priced exactly at either boundary
                        // gets the normal UnitPrice.
                        DateTime stratTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startHour1, startMinute1, 0);
                        DateTime endTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endHour1, endMinute1, 0);
                        //话单时间超过设置的免单时间按照非通用性计价
                        decimal time = Math.Max(0m, Convert.ToDecimal(callTime) - Convert.ToDecimal(fee1.FirstLength));
                        decimal number = (time / Convert.ToDecimal(fee1.UnitLength));
                        if (DateTime.Now > stratTime && DateTime.Now < endTime)
                        {
                            Nullable<decimal> baseFee = (fee1.FirstLength ?? 0) * (fee1.FirstPrice ?? 0) + Convert.ToInt32(Math.Ceiling(number)) * fee1.DiscountPrice;
                            fee = baseFee + baseFee * fee1.ServiceCharge / hundred;
                        }
                        else
                        {
                            Nullable<decimal> baseFee = (fee1.FirstLength ?? 0) * (fee1.FirstPrice ?? 0) + Convert.ToInt32(Math.Ceiling(number)) * fee1.UnitPrice;
                            fee = baseFee + baseFee * fee1.ServiceCharge / hundred;
                        }
                    }
                }
                else
                {
                    // With no discount window, every unit beyond the first block is charged at
                    // UnitPrice.
                    decimal time1 = Math.Max(0m, Convert.ToDecimal(callTime) - Convert.ToDecimal(fee1.FirstLength));
                    decimal number1 = (time1 / Convert.ToDecimal(fee1.UnitLength));
                    Nullable<decimal> baseFee1 = (fee1.FirstLength ?? 0) * (fee1.FirstPrice ?? 0) + Convert.ToInt32(Math.Ceiling(number1)) * fee1.UnitPrice;
                    fee = baseFee1 + baseFee1 * fee1.ServiceCharge / hundred;
                }
                //获取话单方案类型
                type = fee1.Type;
                log.Info("计费价格：" + fee);
            }
            return fee;
        }

        /// <summary>
        /// 添加话单及分摊至房间账户
        /// </summary>
        /// <param name="tuCallFee">话单数据实体</param>
        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            long result = 0;
            THAccounts accounts = new THAccounts();
            //根据分机获取对应的房号
            var room = ServiceConnect.RoomConnect.SearchRRoomForList(new TRRoom());
            //新增的话单集合
            List<TUCallFee> callFees = new List<TUCallFee>();
            //新增账户记录集合
            List<THAccounts> accountsList = new List<THAccounts>();

            var rooms = room.Where(p => p.TelExt == tuCallFee.ExtentionNumber).ToList();
            if (rooms.Count > 0)
            {
                //获取房间好
                tuCallFee.RoomCode = rooms.FirstOrDefault().RoomCode;
                //根据房号去查询房间对应的所有未退房的客单
                var orders = ServiceConnect.UserConnect.SearchUOrderForList(new TUOrder()).Where(p => p.RoomCode == tuCallFee.RoomCode).ToList();
                if (orders.Count > 0)
                {
                    //当匹配到多条订单时，这里获取第一条;
                    //如果只有一条订单数据,话单状态为自动分摊,改写成已分摊
                    tuCallFee.State = 0;
                    //如果系统设置话单费用无需计入房费账户，则此处不需要添加到账户表中
                    var systemSetting = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "DH-JF" });
                    // An account row is added only when the DH-JF constant exists and its
                    // FirstValue is "1". Otherwise only the call record is saved.
                    if (systemSetting.Count > 0 && systemSetting.FirstOrDefault().FirstValue == "1")
                    {
                        TUOrder order1 = orders.First();
                        accounts.No = order1.OrderNo;
                        accounts.Name = order1.Name;
                        accounts.RoomNo = order1.RoomNo;
                        accounts.HotelCode = order1.Hotelcode;
                        accounts.ArchivesNo = order1.ArchivesNo;
                        // The charge is dated at the call's end time. CreateTime records when it
                        // was added.
                        accounts.ConsumeTime = tuCallFee.CallEndTime;
                        accounts.CreateTime = DateTime.Now;
                        accounts.Creater = ((THUser)User.GetUser()).UserId;
                        accounts.Money = tuCallFee.Amount;
                        accounts.BusinessType = "YW-SR-XF-DH";


                        // Casts CallTime directly, which throws if it is null.
                        // AnalysisReceivedData always sets it.
                        string timeBySeconds = Util.Util.getTimeBySeconds((int)tuCallFee.CallTime);
                        accounts.BusinessDetail = "房间话费：" + ((DateTime)tuCallFee.CallStartTime).ToString("yyyy-MM-dd HH:mm:ss") + "-" + ((DateTime)tuCallFee.CallEndTime).ToString("yyyy-MM-dd HH:mm:ss") + ",通话时间：" + timeBySeconds;
                        accounts.RoomCode = order1.RoomCode;
                        accounts.Num = 1;
                        accounts.PaymentMethod = ((THUser)User.GetUser()).HotelCode + "000003";//系统
                        accountsList.Add(accounts);
                        tuCallFee.OrderNo = order1.OrderNo;
                    }
                }
            }
            // The call record is saved even when no room or order matches. In that case RoomCode
            // and OrderNo stay unset and the state stays 1.
            callFees.Add(tuCallFee);

            if (callFees.Count > 0)
            {
                // The call record and any account row are passed to the server in a single call,
                // and its result is returned unchanged.
                result = ServiceConnect.HotelConnect.SaveCallFeeAndAccounts(callFees, accountsList);
            }
            return result;
        }


        #endregion
    }
}
