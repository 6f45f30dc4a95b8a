/*
 * Receives call records from a phone exchange over a serial port, prices each call and saves it,
 * posting it to a guest's bill when the extension's room has an order. When the configured port
 * exists, Scan sets the injected SerialPort to 9600 8N1 with a CRLF line end, hooks
 * CommDataReceived and opens the port. CommDataReceived gathers bytes in tempString, cuts off each
 * complete line, appends it to a daily text file and hands it to MainAnalysisMethod. That method
 * runs AnalysisReceivedData to parse the tab-separated fields, then CalculationCost to price the
 * call from the longest matching area-code setting, then AddTelAccount to find the room and order
 * and save everything. Settings, rooms, orders and the current user are fetched from
 * ServiceConnect and User at the time each record is handled.
 */
using Common.TelephoneFee.TelFee.Base;
using Common.TelephoneFee.Util;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace Common.TelephoneFee.TelFee.Product
{
    /// <summary>
    /// ASU话机
    /// </summary>
    public class ASU : TelFeeBase
    {
        /// <summary>
        /// 日志记录器
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ShenOu));

        /// <summary>
        /// 消息文件保存的文件夹路径
        /// </summary>
        private string _filePath;

        /// <summary>
        /// 串口号，由配置文件传入
        /// </summary>
        private string _serialNumber;

        /// <summary>
        /// Passed in by the caller; Scan sets its port name, line settings and NewLine before
        /// opening it, and CommDataReceived reads from it on the port's event thread.
        /// </summary>
        private SerialPort _serialPort;

        /// <summary>
        /// Reallocated on each DataReceived event to exactly the byte count available then; it
        /// carries nothing from one event to the next.
        /// </summary>
        private byte[] readBuffer;

        /// <summary>
        /// 性能优化，改进串口代码为临时存储代码，数据接收完毕后转化成字符串。减少在回调线程里的多次的Format操作，降低其造成的在主线程里的卡顿
        /// </summary>
        List<byte> tempBuffer = new List<byte>();

        /// <summary>
        /// 尚未处理完的话单消息
        /// </summary>
        private string tempString = "";

        /// <summary>
        /// Only stores its arguments, and nothing touches the port until Scan runs. filePath may be
        /// empty or point to a missing folder, in which case CommDataReceived skips the raw-record
        /// file.
        /// </summary>
        public ASU(string filePath, string serialNumber, SerialPort serialPort)
        {
            this._filePath = filePath;
            this._serialNumber = serialNumber;
            this._serialPort = serialPort;
        }

        /// <summary>
        /// Each call that finds the configured port subscribes CommDataReceived again before
        /// opening, so more than one call leaves more than one handler attached.
        /// </summary>
        public override void Scan()
        {
            StartSerialPortMonitor();
        }

        public override void MainAnalysisMethod(string msg)
        {
            // Parsing, pricing and saving run in sequence on the serial event thread; an exception
            // from any of them reaches CommDataReceived, which logs it with the record and moves
            // on to the next line.
            TUCallFee tUCallFee = AnalysisReceivedData(msg);
            if (tUCallFee != null)
            {
                int? type;
                // Amount stays null when no call-fee setting matches the called number; Type is
                // filled from the same setting, or stays null.
                tUCallFee.Amount = CalculationCost(tUCallFee.CalledNumber, tUCallFee.CallTime, out type);
                tUCallFee.Type = type;
                // The record is saved whether or not a room or order is found; the returned count
                // is not used here.
                AddTelAccount(tUCallFee);
            }
        }

        /// <summary>
        /// 用于测试
        /// </summary>
        private void TestString(string ms)
        {
            tempString += ms;
            if (tempString.Contains("\r\n"))
            {
                // Unlike CommDataReceived, this path splits on a fixed CRLF, waits 800 ms once a
                // line end arrives, writes the raw file without checking that the folder exists,
                // and lets any parse or save exception escape the loop.
                System.Threading.Thread.Sleep(800);
                log.Info("接受话单消息为：" + tempString);
                while (tempString.Contains("\r\n"))
                {
                    string completeString = tempString.Substring(0, tempString.IndexOf("\r\n") + "\r\n".Length);
                    //增加原始话单的本地储存
                    string fileNameString = DateTime.Now.ToString("yyyyMMdd");
                    FileStream dataFile = new FileStream(_filePath + "\\" + fileNameString + ".txt", FileMode.Append, FileAccess.Write);
                    StreamWriter dataWriter = new StreamWriter(dataFile);
                    dataWriter.WriteLine(completeString);
                    dataWriter.Close();
                    dataFile.Close();
                    //调用话单处理
                    MainAnalysisMethod(completeString);
                    tempString = tempString.Remove(0, tempString.IndexOf("\r\n") + "\r\n".Length);
                }
            }
        }

        /// <summary>
        /// 读取串口和处理话单消息
        /// </summary>
        private void CommDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // DataReceived can fire after an earlier event has already read the pending bytes,
                // so a zero count is skipped.
                int bytesToRead = _serialPort.BytesToRead;
                if (bytesToRead > 0)//至少有一个字符，才开始读取
                {
                    readBuffer = new byte[bytesToRead];
                    _serialPort.Read(readBuffer, 0, bytesToRead);
                    // Bytes are decoded with the platform default encoding and appended, so a
                    // record arriving in several chunks is joined here before it is split.
                    tempString += Encoding.Default.GetString(readBuffer, 0, bytesToRead);
                    // When a chunk brings one record's CRLF plus the start of the next record, the
                    // loop handles the full record and leaves only the partial one in tempString
                    // for the next event.
                    if (tempString.Contains(_serialPort.NewLine))
                    {
                        log.Info("接受话单消息：" + tempString);
                        while (tempString.Contains(_serialPort.NewLine))
                        {
                            // The extracted record keeps its NewLine terminator, so WriteLine
                            // below adds a second line end and the last tab field handed to
                            // parsing still ends with CRLF.
                            string completeString = tempString.Substring(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                            log.Info("完整的话单信息：" + completeString);
                            //增加原始话单的本地储存
                            if (!string.IsNullOrWhiteSpace(_filePath) && Directory.Exists(_filePath))
                            {
                                // The raw copy goes to a per-day file named yyyyMMdd.txt under
                                // _filePath; without a usable folder the record is still parsed
                                // and saved, only not archived.
                                string fileNameString = DateTime.Now.ToString("yyyyMMdd");
                                // FileMode.Append creates the day's file on its first record and
                                // appends after that; the stream is opened and closed once per
                                // record.
                                FileStream dataFile = new FileStream(_filePath + "\\" + fileNameString + ".txt", FileMode.Append, FileAccess.Write);
                                StreamWriter dataWriter = new StreamWriter(dataFile);
                                dataWriter.WriteLine(completeString);
                                dataWriter.Close();
                                dataFile.Close();
                            }
                            //调用话单处理
                            try
                            {
                                // The raw copy is already written before this runs, so the daily
                                // file can hold records whose parsing or saving then failed.
                                MainAnalysisMethod(completeString);
                            }
                            catch (Exception ex)
                            {
                                this.log.Error("话单处理异常：" + completeString, ex);
                            }
                            // Removing up to a fresh IndexOf drops exactly the record just
                            // handled, so the loop ends once only an incomplete tail, or nothing,
                            // remains.
                            tempString = tempString.Remove(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Info("接收返回消息异常！具体原因：" + ex.Message);
                // After a read failure the buffered remainder is discarded; a record that fails to
                // parse or save is skipped on its own above.
                tempString = "";
            }
        }

        /// <summary>
        /// Returns serial port names from either the registry's SERIALCOMM device map or
        /// SerialPort.GetPortNames; any exception is logged and whatever was gathered so far is
        /// returned, possibly an empty list.
        /// </summary>
        private List<string> GetCOMList(bool isUseReg)
        {
            List<string> comlist = new List<string>();
            try
            {
                if (isUseReg)
                {
                    // Each value under this key is a port name such as COM1, stored under a device
                    // name, so the values rather than the value names are collected.
                    Microsoft.Win32.RegistryKey keyCom = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                    foreach (string sName in keyCom.GetValueNames())
                    {
                        string sValue = keyCom.GetValue(sName).ToString();
                        comlist.Add(sValue);
                    }
                }
                else
                {
                    string[] rc = SerialPort.GetPortNames();
                    foreach (string com in rc)
                    {
                        comlist.Add(com);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.log.Info("串行端口检查异常！", ex);
            }
            return comlist;
        }

        /// <summary>
        /// Only logs and returns when the machine has no serial ports or the configured name is
        /// absent; List.Contains compares exactly, so the configured name must match the reported
        /// case, such as COM3 rather than com3.
        /// </summary>
        private void StartSerialPortMonitor()
        {
            //先获取CPU可用的串口列表
            List<string> comList = GetCOMList(false);
            //设备不存在串口
            if (comList.Count == 0)
            {
                this.log.Info("当前设备不存在串行端口！");
                return;
            }
            //如果不存在配置的串口
            if (!comList.Contains(this._serialNumber))
            {
                this.log.Info("当前设备不存在配置的串行端口！");
                return;
            }

            //从配置文件里获取端口来打开话机
            _serialPort.PortName = this._serialNumber;
            // Line settings are fixed at 9600 baud, 8 data bits, one stop bit and no parity
            // whatever the port had before; the CRLF NewLine set next is the delimiter
            // CommDataReceived splits on.
            _serialPort.BaudRate = 9600;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.Parity = Parity.None;
            _serialPort.NewLine = "\r\n";
            // 设置有多少字节的数据要读取我们才要引发DataRecieved事件 
            _serialPort.ReceivedBytesThreshold = 1;
            //申明委托串口接收数据回调
            this._serialPort.DataReceived += new SerialDataReceivedEventHandler(this.CommDataReceived);
            try
            {
                // If Open fails the failure is only logged, the handler stays attached and Scan
                // returns normally with no records arriving.
                _serialPort.Open();
            }
            catch (System.Exception ex)
            {
                this.log.Info("串行端口打开失败！具体原因：" + ex.Message);
            }
        }

        /// <summary>
        /// Expects tab-separated fields in the order start time, end time, duration, extension,
        /// called number. Split always yields at least one element, so the Length check always
        /// passes and a record with fewer than five fields throws IndexOutOfRangeException, which
        /// the caller's per-record catch logs.
        /// </summary>
        public override TUCallFee AnalysisReceivedData(string msg)
        {
            TUCallFee tuCallFee = null;
            string[] result = msg.Split('\t');
            if (result.Length != 0)
            {
                tuCallFee = new TUCallFee();
                //拨打时间
                string str = result[0];
                //挂机时间
                string str1 = result[1];
                DateTime datetime = new DateTime();
                IFormatProvider cultureInfo = new CultureInfo("zh-CN", true);
                // The exact pattern is tried first; the fallback reads digits at fixed positions
                // (year 0-3, month 5-6, day 8-9, hour 11-12, minute 14-15, second 17-18), so any
                // one-character separators work, while a shorter or non-numeric string throws.
                if (DateTime.TryParseExact(str, "yyyy/MM/dd HH:mm:ss", cultureInfo, DateTimeStyles.AllowInnerWhite, out datetime))
                {
                    tuCallFee.CallStartTime = datetime;
                    log.Info("1通话开始时间：" + str);
                }
                else
                {
                    int year = int.Parse(str.Substring(0, 4));
                    int monty = int.Parse(str.Substring(5, 2));
                    int day = int.Parse(str.Substring(8, 2));
                    int h = int.Parse(str.Substring(11, 2));
                    int m = int.Parse(str.Substring(14, 2));
                    int s = int.Parse(str.Substring(17, 2));
                    tuCallFee.CallStartTime = new DateTime(year, monty, day, h, m, s);
                    log.Info("2通话开始时间：" + str);
                }
                tuCallFee.CreateTime = DateTime.Now;
                // Convert.ToInt32 throws on a non-numeric duration; CalculationCost measures this
                // count against FirstLength and UnitLength, and AddTelAccount formats it with
                // getTimeBySeconds.
                tuCallFee.CallTime = Convert.ToInt32(result[2]);
                tuCallFee.ExtentionNumber = result[3];
                // As the last field this can still carry the CRLF terminator; CalculationCost uses
                // it only as the target of a prefix match, which trailing characters do not
                // change.
                tuCallFee.CalledNumber = result[4];
                // State starts at 1 here, and AddTelAccount sets it to 0 only when the extension's
                // room has an order.
                tuCallFee.State = 1;
                // The hotel code comes from the logged-in user, so a user castable to THUser must
                // be signed in before records arrive.
                tuCallFee.HotelCode = ((THUser)User.GetUser()).HotelCode;
                DateTime datetime1 = new DateTime();
                if (DateTime.TryParseExact(str1, "yyyy/MM/dd HH:mm:ss", cultureInfo, DateTimeStyles.AllowInnerWhite, out datetime1))
                {
                    tuCallFee.CallEndTime = datetime1;
                    log.Info("1通话结束时间：" + str1);
                }
                else
                {
                    int year = int.Parse(str1.Substring(0, 4));
                    int monty = int.Parse(str1.Substring(5, 2));
                    int day = int.Parse(str1.Substring(8, 2));
                    int h = int.Parse(str1.Substring(11, 2));
                    int m = int.Parse(str1.Substring(14, 2));
                    int s = int.Parse(str1.Substring(17, 2));
                    tuCallFee.CallEndTime = new DateTime(year, monty, day, h, m, s);
                    log.Info("2通话结束时间：" + str1);
                }
                log.Info("通话时间：" + result[2] + ",主叫号码：" + result[3] + ",被叫号码：" + result[4]);
            }
            return tuCallFee;
        }

        /// <summary>
        /// 根据被叫号码和通话时长计算费用
        /// </summary>
        /// <param name="calledNumber"></param>
        /// <param name="callTime"></param>
        /// <returns></returns>
        public override decimal? CalculationCost(string calledNumber, int? callTime, out int? type)
        {
            int second = 100;//服务费百分比的除数
            decimal? result = null;
            type=null;
            // All settings that are not deleted are fetched on every call; of those whose
            // AreaNumber is a prefix of the called number, the longest prefix wins.
            var callFeeSettingList = ServiceConnect.UserConnect.SearchCallFeeSettingForList(new Hashtable { { "IsDelete", 0 } }).Where(p => calledNumber.StartsWith(p.AreaNumber)).ToList();
            if (callFeeSettingList.Count > 0)
            {
                // Among prefixes of equal length, the order returned by the service decides, since
                // OrderByDescending keeps that order for ties.
                var callFeeSetting = callFeeSettingList.OrderByDescending(p => p.AreaNumber.Length).FirstOrDefault();
                //折扣时段
                if (!string.IsNullOrWhiteSpace(callFeeSetting.DiscountPeriod))
                {
                    // DiscountPeriod is read as HHmmHHmm: characters 0-3 give the start hour and
                    // minute, 4-7 the end; a shorter or non-numeric string throws.
                    int endHour = int.Parse(callFeeSetting.DiscountPeriod.Substring(4, 2));
                    int endMin = int.Parse(callFeeSetting.DiscountPeriod.Substring(6, 2));
                    int startHour = int.Parse(callFeeSetting.DiscountPeriod.Substring(0, 2));
                    int startMin = int.Parse(callFeeSetting.DiscountPeriod.Substring(2, 2));
                    // Only hours are compared, so an end hour below the start hour is taken as
                    // spanning midnight, and equal hours fall to the same-day branch.
                    if (endHour - startHour < 0)
                    {
                        //跨天
                        DateTime bd = DateTime.Today.AddDays(-1).AddHours(startHour).AddMinutes(startMin);
                        DateTime nd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endHour, endMin, 0);
                        // A call shorter than FirstLength gives a negative remainder, which is
                        // counted as 0 units, so only the first block is charged.
                        decimal timeMinutes = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal((callFeeSetting.FirstLength ?? 0)));
                        decimal? number = timeMinutes / callFeeSetting.UnitLength;//计震次数:小数位一进位为卡住的话就是少算一次
                        // The window is tested against the clock when the record is handled, not
                        // the call's start time. Example: period 22000600 gives bd yesterday 22:00
                        // and nd today 06:00; at 23:30 today the second test, later than today
                        // 22:00, makes it a discount call.
                        if ((DateTime.Now > bd && DateTime.Now < nd) || DateTime.Now > bd.AddDays(1))
                        {
                            //处于折扣时间里，直接使用最终单价
                            decimal firstPrice = (callFeeSetting.FirstLength ?? 0) * (callFeeSetting.FirstPrice ?? 0);
                            // A null UnitLength makes number null and this cast throws
                            // InvalidOperationException, and a zero UnitLength throws
                            // DivideByZeroException one line earlier.
                            decimal callNumber = Convert.ToInt32(Math.Ceiling((decimal)number));
                            decimal? number1 = firstPrice + callNumber * callFeeSetting.DiscountPrice;
                            // A null ServiceCharge or DiscountPrice makes the whole result null;
                            // the percentage is applied to the total, first block included.
                            result = number1 + number1 * callFeeSetting.ServiceCharge / second;
                        }
                        else
                        {
                            //处于非折扣时间里，要从最初的单价开始进行计算
                            decimal firstPrice = (callFeeSetting.FirstLength ?? 0) * (callFeeSetting.FirstPrice ?? 0);
                            decimal callNumber = Convert.ToInt32(Math.Ceiling((decimal)number));
                            decimal? number1 = firstPrice + callNumber * callFeeSetting.UnitPrice;
                            result = number1 + number1 * callFeeSetting.ServiceCharge / second;
                        }
                    }
                    else
                    {
                        //不跨天
                        DateTime bd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, startHour, startMin, 0);
                        DateTime nd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, endHour, endMin, 0);
                        decimal timeMinutes = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal((callFeeSetting.FirstLength ?? 0)));
                        decimal? number = timeMinutes / callFeeSetting.UnitLength;//计震次数:小数位一进位为卡住的话就是少算一次
                        // Both ends are exclusive, so a record handled exactly at the start or end
                        // minute is priced at UnitPrice.
                        if (DateTime.Now > bd && DateTime.Now < nd)
                        {
                            //处于折扣时间里，直接使用最终单价
                            decimal firstPrice = (callFeeSetting.FirstLength ?? 0) * (callFeeSetting.FirstPrice ?? 0);
                            decimal callNumber = Convert.ToInt32(Math.Ceiling((decimal)number));
                            decimal? number1 = firstPrice + callNumber * callFeeSetting.DiscountPrice;
                            result = number1 + number1 * callFeeSetting.ServiceCharge / second;
                        }
                        else
                        {
                            //处于非折扣时间里，要从最初的单价开始进行计算
                            decimal firstPrice = (callFeeSetting.FirstLength ?? 0) * (callFeeSetting.FirstPrice ?? 0);
                            decimal callNumber = Convert.ToInt32(Math.Ceiling((decimal)number));
                            decimal? number1 = firstPrice + callNumber * callFeeSetting.UnitPrice;
                            result = number1 + number1 * callFeeSetting.ServiceCharge / second;
                        }
                    }
                }
                else
                {
                    //没有折扣配置
                    decimal timeMinutes = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal((callFeeSetting.FirstLength ?? 0)));
                    decimal? number = timeMinutes / callFeeSetting.UnitLength;
                    decimal firstPrice = (callFeeSetting.FirstLength ?? 0) * (callFeeSetting.FirstPrice ?? 0);
                    decimal callNumber = Convert.ToInt32(Math.Ceiling((decimal)number));
                    decimal? number1 = firstPrice + callNumber * callFeeSetting.UnitPrice;
                    result = number1 + number1 * callFeeSetting.ServiceCharge / second;
                }
                // Type is copied from the chosen setting even when the price works out to null.
                type = callFeeSetting.Type;
                this.log.Info("计费价格：" + result);
            }

            return result;
        }

        /// <summary>
        /// Looks up the room whose TelExt equals the extension, then that room's orders. The call
        /// record is always saved, and a billing entry is added only when the room has an order and
        /// system constant DH-JF has FirstValue "1". Returns whatever SaveCallFeeAndAccounts
        /// returns.
        /// </summary>
        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            long num = 0;
            THAccounts tHAccounts = new THAccounts();
            // All rooms, and below all orders, are fetched on every call and filtered in memory;
            // when several rooms share an extension, the first one returned wins.
            List<TRRoom> tRRoomList = ServiceConnect.RoomConnect.SearchRRoomForList(new TRRoom());
            List<TUCallFee> userList = new List<TUCallFee>();
            List<THAccounts> accountsList = new List<THAccounts>();
            var roomList = tRRoomList.Where(p => p.TelExt == tuCallFee.ExtentionNumber).ToList();
            if (roomList.Count > 0)
            {
                tuCallFee.RoomCode = roomList.FirstOrDefault().RoomCode;
                var orderList = ServiceConnect.UserConnect.SearchUOrderForList(new TUOrder()).Where(p => p.RoomCode == tuCallFee.RoomCode).ToList();
                if (orderList.Count > 0)
                {
                    tuCallFee.State = 0;
                    var hpara1 = new THSysConstant() { Code = "DH-JF" };
                    var hsysResult = ServiceConnect.HotelConnect.SearchHSysConstant(hpara1);
                    // With the constant missing or not "1", the call is still given the room code
                    // and State 0 but no OrderNo and no billing entry.
                    if (hsysResult.Count > 0 && hsysResult.FirstOrDefault().FirstValue == "1")
                    {
                        // With several orders for the room, the first one returned is billed.
                        var order = orderList.First();
                        tHAccounts.No = order.OrderNo;
                        tHAccounts.Name = order.Name;
                        tHAccounts.RoomNo = order.RoomNo;
                        tHAccounts.HotelCode = order.Hotelcode;
                        tHAccounts.ArchivesNo = order.ArchivesNo;
                        tHAccounts.ConsumeTime = tuCallFee.CallEndTime;
                        tHAccounts.CreateTime = DateTime.Now;
                        tHAccounts.Creater = ((THUser)User.GetUser()).UserId;
                        tHAccounts.Money = tuCallFee.Amount;
                        tHAccounts.BusinessType = "YW-SR-XF-DH";
                        // AnalysisReceivedData always fills CallTime, CallStartTime and
                        // CallEndTime, so these Value reads do not throw for records parsed there.
                        string time = tuCallFee.CallTime.Value.getTimeBySeconds();
                        tHAccounts.BusinessDetail = "房间话费：" + tuCallFee.CallStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "-" + tuCallFee.CallEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + ",通话时间：" + time;
                        tHAccounts.RoomCode = order.RoomCode;
                        tHAccounts.Num = 1;
                        tHAccounts.PaymentMethod = ((THUser)User.GetUser()).HotelCode + "000003";
                        accountsList.Add(tHAccounts);
                        tuCallFee.OrderNo = order.OrderNo;
                    }
                }
            }
            userList.Add(tuCallFee);
            if (userList.Count > 0)
            {
                // userList always holds this record, so the save always runs; accountsList is
                // passed empty when no billing entry was built.
                num = ServiceConnect.HotelConnect.SaveCallFeeAndAccounts(userList, accountsList);
            }
            return num;
        }
    }
}
