/*
 * Reads call records from a serial port, turns each line into a call-fee record, prices it and
 * saves it with an optional charge to a room's order. Scan configures and opens the port and
 * attaches CommDataReceived. That handler gathers text in tempString until a CRLF arrives, then
 * appends each complete line to a daily file and hands it to MainAnalysisMethod.
 * MainAnalysisMethod chains AnalysisReceivedData (tab-separated fields into a TUCallFee),
 * CalculationCost (longest matching area-code rule with an optional discount window) and
 * AddTelAccount (room lookup by extension, then a save through the hotel service). No record is
 * processed until Scan has attached the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MELREVIO.Server.Models.User;
using System.IO.Ports;
using System.Threading;
using System.Windows.Threading;
using MELREVIO.Client.Services;
using System.IO;
using MELREVIO.Server.Models.Room;
using System.Windows;
using log4net;
using MELREVIO.Server.NewModel.User;
using MELREVIO.Server.Models.Hotel;
using System.Globalization;
using System.Collections;
using Common.TelephoneFee.TelFee.Base;
using Common.TelephoneFee.Util;
using Microsoft.Win32;

namespace Common.TelephoneFee.TelFee.Product
{
    public class GuoWei : TelFeeBase
    {
        private ILog log = LogManager.GetLogger(typeof(GuoWei));

        /// <summary>
        /// Directory for the daily record files; when it is blank or does not exist, the receive
        /// handler writes nothing to disk.
        /// </summary>
        string _filePath;
        /// <summary>
        /// Name of the port to open, checked against the port names the system reports before it is
        /// used.
        /// </summary>
        string _serialNumber;
        /// <summary>
        /// Port supplied by the caller; its line settings and the DataReceived handler are applied
        /// in StartSerialPortMonitor.
        /// </summary>
        SerialPort _serialPort;

        List<Byte> tempBuffer = new List<Byte>();
        
        /// <summary>
        /// Replaced on each event with a fresh array sized to BytesToRead.
        /// </summary>
        byte[] readBuffer;

        /// <summary>
        /// Text received so far that has not yet ended in the port's NewLine; it carries partial
        /// records from one DataReceived event to the next and is emptied when the handler hits an
        /// error.
        /// </summary>
        string tempString = "";

        public GuoWei(string filePath, string serialNumber, SerialPort serialPort)
        {
            this._filePath = filePath;
            this._serialNumber = serialNumber;
            this._serialPort = serialPort;
        }

        public override void Scan()
        {
            //开启扫描获取数据
            StartSerialPortMonitor();         
        }

        void StartSerialPortMonitor()
        {
            // Uses the framework's port list rather than the registry.
            List<string> list = GetCOMList(false);

            if (list.Count == 0)
            {
                log.Info("当前设备不存在串行端口！");
                return;
            }

            if (!list.Contains(_serialNumber))
            {
                log.Info("当前设备不存在配置的串行端口！");
                return;
            }

            _serialPort.PortName = _serialNumber; // 打开的串口名称
            // The line settings (2400 baud, 8 data bits, one stop bit, no parity) must match the
            // device that sends the records.
            _serialPort.BaudRate = 2400; // 数据传输速度
            _serialPort.DataBits = 8; // 数据位长度
            _serialPort.StopBits = System.IO.Ports.StopBits.One; // 停止位长度
            _serialPort.Parity = System.IO.Ports.Parity.None; // 无奇偶校验位
            // The handler also uses NewLine as the record terminator when it splits the incoming
            // text.
            _serialPort.NewLine = "\r\n"; // 数据包结尾字符
            // A threshold of 1 raises the event for as little as one byte, so one record can
            // arrive spread over several events.
            _serialPort.ReceivedBytesThreshold = 1; // 设置DataReceived事件发生前缓冲区的字节数
            
            // The handler is attached before Open and stays attached if Open fails.
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(CommDataReceived);

            try
            {
                // 打开串口
                _serialPort.Open();
            }
            catch (Exception ex)
            {
                // A failure to open is only logged; Scan returns normally and no records will
                // arrive.
                log.Info("串行端口打开失败！具体原因：" + ex.Message);
                return;
            }
        }
        
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, not the UI thread.
        /// </summary>
        private void CommDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int n = _serialPort.BytesToRead; // 返回接收到的字符数

                if (n > 0)
                {
                    readBuffer = new byte[n];
                    _serialPort.Read(readBuffer, 0, n); // 读取数据，存入缓冲
                    // Each chunk is decoded with the system's default code page and appended to
                    // the pending text.
                    tempString += Encoding.Default.GetString(readBuffer, 0, n);

                    if (tempString.Contains(_serialPort.NewLine))
                    {
                        log.Info("接受话单消息：" + tempString);

                        // One chunk can hold several records, so the loop keeps taking records
                        // until no terminator remains; text after the last terminator waits in
                        // tempString for the next event.
                        while (tempString.Contains(_serialPort.NewLine))
                        {
                            // 获取换行符之前的内容，并进行解析
                            string msg = tempString.Substring(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);

                            log.Info("完整的话单信息：" + msg);

                            //保存到本地
                            if (!string.IsNullOrWhiteSpace(_filePath) && Directory.Exists(_filePath))
                            {
                                // One file per day, named from the current date as yyyyMMdd.txt
                                // and opened for append, so records of the same day accumulate in
                                // one file.
                                string fileName = DateTime.Now.ToString("yyyyMMdd");

                                FileStream fs = new FileStream(_filePath + "\\" + fileName + ".txt", FileMode.Append, FileAccess.Write);
                                StreamWriter sw = new StreamWriter(fs);
                                // msg already ends in CRLF, so WriteLine puts a second line break
                                // after each record.
                                sw.WriteLine(msg);
                                sw.Close();
                                fs.Close();
                            }

                            // Parsing, pricing and saving errors are caught per record, so the
                            // loop still removes the record and goes on with the next one.
                            try
                            {
                                MainAnalysisMethod(msg);
                            }
                            catch (Exception ex)
                            {
                                log.Error("话单处理异常：" + msg, ex);
                            }

                            // 移除解析完成数据
                            tempString = tempString.Remove(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the inner try, including a read or a file write failure, arrive
                // here and clear all pending text, so records still buffered are dropped.
                log.Info("接收返回消息异常！具体原因：" + ex.Message);
                tempString = "";
            }
        }
        
        /// <summary>
        /// 获取串口列表 
        /// </summary>
        /// <param name="isUseReg">true：用注册表方式；false：Framework提供方式（GetPortNames()）</param>
        /// <returns></returns>
        List<string> GetCOMList(bool isUseReg)
        {
            // Any failure is logged and the names collected before it are returned, so an error
            // can yield an empty list, which Scan treats as having no ports.
            List<string> listName = new List<string>();
            try
            {

                if (isUseReg)
                {
                    // In registry mode each value under this key holds a port name; if the key is
                    // absent, keyCom is null and the resulting exception leaves the list empty.
                    RegistryKey keyCom = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
                    string[] sSubKeys = keyCom.GetValueNames();

                    foreach (string sName in sSubKeys)
                    {
                        string sValue = keyCom.GetValue(sName).ToString();
                        listName.Add(sValue);
                    }
                }
                else
                {
                    string[] portsNames = SerialPort.GetPortNames();

                    foreach (string name in portsNames)
                    {
                        listName.Add(name);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Info("串行端口检查异常！", ex);
            }

            return listName;
        }

        /// <summary>
        /// 主解析方法
        /// </summary>
        public override void MainAnalysisMethod(string msg)
        {
            // A null result skips pricing and saving.
            TUCallFee tuCallFee = AnalysisReceivedData(msg);

            if (tuCallFee != null)
            {
                // Amount and Type stay null when no area-code rule matches the called number; the
                // call is still saved.
                int? type;
                //计算费用
                tuCallFee.Amount = CalculationCost(tuCallFee.CalledNumber, tuCallFee.CallTime, out type);

                tuCallFee.Type = type;

                //插入话费表
                AddTelAccount(tuCallFee);
            }
        }

        /// <summary>
        /// Sends the given text through the same splitting as the receive handler, pausing 800 ms
        /// once a CRLF is present; unlike the handler it writes the daily file without checking
        /// _filePath, and an analysis exception propagates, leaving the failing record in
        /// tempString.
        /// </summary>
        void TestString(string ms)
        {            
            tempString += ms;

            if (tempString.Contains("\r\n"))
            {
                Thread.Sleep(800);

                log.Info("接受话单消息为：" + tempString);
                while (tempString.Contains("\r\n"))
                {
                    // 获取换行符之前的内容，并进行解析
                    string msg = tempString.Substring(0, tempString.IndexOf("\r\n") + "\r\n".Length);

                    string fileName = DateTime.Now.ToString("yyyyMMdd");

                    FileStream fs = new FileStream(_filePath + "\\" + fileName + ".txt", FileMode.Append, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);
                    sw.WriteLine(msg);
                    sw.Close();
                    fs.Close();

                    MainAnalysisMethod(msg);

                    // 移除解析完成数据
                    tempString = tempString.Remove(0, tempString.IndexOf("\r\n") + "\r\n".Length);
                }
            }            
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override TUCallFee AnalysisReceivedData(string msg)
        {
            TUCallFee tuCallFee = null;

            log.Info("话单数据:" + msg);

            // Fields are tab separated: 0 type, 2 called number, 3 start time, 5 duration in
            // seconds, 6 extension; 1 is logged as the caller. A record with fewer than seven
            // fields throws, and the receive handler then skips that record.
            string[] arrayNums = msg.Split('\t');

            // String.Split returns at least one element, so this test passes and a record is built
            // for every message.
            if (arrayNums.Length > 0)
            {
                tuCallFee = new TUCallFee();

                var type = arrayNums[0];
                var time = arrayNums[3];

                DateTime dt = new DateTime();

                // AllowInnerWhite lets extra spaces inside the timestamp pass the exact parse.
                IFormatProvider ifp = new CultureInfo("zh-CN", true);

                if (DateTime.TryParseExact(time, "yyyy/MM/dd HH:mm:ss", ifp, DateTimeStyles.AllowInnerWhite, out dt)) 
                {
                    tuCallFee.CallStartTime = dt;
                    log.Info("1通话开始时间：" + time);
                }
                else
                {
                    // The fallback reads the parts by fixed position, so any separator works as
                    // long as the year fills positions 0 to 3 and month, day, hour, minute and
                    // second are two digits at positions 5, 8, 11, 14 and 17; a shorter or
                    // non-numeric string throws.
                    int Y = Int32.Parse(time.Substring(0, 4));
                    int M = Int32.Parse(time.Substring(5, 2));
                    int D = Int32.Parse(time.Substring(8, 2));
                    int H = Int32.Parse(time.Substring(11, 2));
                    int I = Int32.Parse(time.Substring(14, 2));
                    int S = Int32.Parse(time.Substring(17, 2));

                    tuCallFee.CallStartTime = new DateTime(Y, M, D, H, I, S);
                    log.Info("2通话开始时间：" + time);
                }

                tuCallFee.CreateTime = DateTime.Now;
                // Field 5 must be an integer count of seconds, or Convert.ToInt32 throws.
                tuCallFee.CallTime = Convert.ToInt32(arrayNums[5]);
                // Field 6 is the last field and still carries the CRLF terminator, which must be
                // trimmed before AddTelAccount compares the extension with each room's TelExt.
                tuCallFee.ExtentionNumber = arrayNums[6].TrimEnd('\r', '\n');
                tuCallFee.CalledNumber = arrayNums[2];
                // State starts at 1; AddTelAccount sets it to 0 when the matched room has an
                // order.
                tuCallFee.State = 1;
                // Taken from the logged-in user rather than from the record.
                tuCallFee.HotelCode = User.GetUser().HotelCode;

                // The end time is the start time plus the call length in seconds.
                if (DateTime.TryParseExact(time, "yyyy/MM/dd HH:mm:ss", ifp, DateTimeStyles.AllowInnerWhite, out dt))
                {
                    tuCallFee.CallEndTime = dt.AddSeconds(tuCallFee.CallTime ?? 0);
                    log.Info("1通话结束时间：" + time);
                }
                else
                {
                    int Y = Int32.Parse(time.Substring(0, 4));
                    int M = Int32.Parse(time.Substring(5, 2));
                    int D = Int32.Parse(time.Substring(8, 2));
                    int H = Int32.Parse(time.Substring(11, 2));
                    int I = Int32.Parse(time.Substring(14, 2));
                    int S = Int32.Parse(time.Substring(17, 2));

                    tuCallFee.CallEndTime = new DateTime(Y , M, D, H, I, S).AddSeconds(tuCallFee.CallTime ?? 0);
                    log.Info("2通话结束时间：" + time);
                }
                
                log.Info("通话时间：" + arrayNums[5] + ",主叫号码：" + arrayNums[1] + ",被叫号码：" + arrayNums[2]);
            }

            return tuCallFee;
        }

        /// <summary>
        /// 计算话费
        /// </summary>
        /// <param name="calledNumber">被叫号码</param>
        /// <param name="callTime">通话时间（秒）</param>
        /// <returns></returns>
        public override decimal? CalculationCost(string calledNumber, int? callTime, out int? type)
        {
            // IRate makes ServiceCharge a percentage: a ServiceCharge of 10 adds 10% of the base
            // amount.
            int IRate = 100;

            decimal? amount = null;

            type = null;

            //获取所有计费规则
            List<TUCallFeeSetting> list = ServiceConnect.UserConnect.SearchCallFeeSettingForList(new Hashtable() { { "IsDelete", 0 } }).Where(p => calledNumber.StartsWith(p.AreaNumber)).ToList();

            // Every non-deleted rule is fetched from the service and filtered locally by prefix;
            // with no match both amount and type are returned as null.
            if (list.Count > 0)
            {
                // When several area codes are prefixes of the number, the longest one is used.
                var entity = list.OrderByDescending(p => p.AreaNumber.Length).FirstOrDefault();

                // DiscountPeriod is read as eight digits HHmmHHmm: the first four give the start
                // of the discount window (h, i), the last four its end (h1, i1); a shorter string
                // throws.
                if (!string.IsNullOrWhiteSpace(entity.DiscountPeriod))
                {
                    //优惠分析
                    int h1 = int.Parse(entity.DiscountPeriod.Substring(4, 2));
                    int i1 = int.Parse(entity.DiscountPeriod.Substring(6, 2));

                    int h = int.Parse(entity.DiscountPeriod.Substring(0, 2));
                    int i = int.Parse(entity.DiscountPeriod.Substring(2, 2));

                    // An end hour before the start hour means the period crosses midnight; the
                    // window is then taken from yesterday's start to today's end, and from
                    // today's start onward.
                    if ((h1 - h) < 0)//如果跨天
                    {
                        DateTime dtE = DateTime.Today.AddDays(-1).AddHours(h).AddMinutes(i);

                        DateTime dtS = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h1, i1, 0);

                        // A call shorter than FirstLength gives no remainder, so no extra unit
                        // is charged.
                        decimal dyJ = Math.Max(0m, Convert.ToDecimal(callTime - 0) - Convert.ToDecimal(entity.FirstLength ?? 0));

                        // A UnitLength of zero makes this decimal division throw, and the receive
                        // handler logs and skips that record.
                        decimal dyY = dyJ / Convert.ToDecimal(entity.UnitLength);

                        // The window is tested against the current clock when the record is
                        // processed, not against CallStartTime. With 22000700, h is 22 and h1 is
                        // 7, so at 23:30 the second test (after today's 22:00) picks
                        // DiscountPrice, while at 12:00 neither test holds and UnitPrice is used.
                        if ((DateTime.Now > dtE && DateTime.Now < dtS) || DateTime.Now > dtE.AddDays(1))
                        {
                            decimal jChen = Convert.ToInt32(Math.Ceiling(dyY));
                            decimal? jJine = ((decimal)(entity.FirstLength ?? 0) * (entity.FirstPrice ?? 0) + jChen * entity.DiscountPrice);
                            decimal? jRate = jJine * entity.ServiceCharge / IRate;

                            amount = jJine + jRate;
                        }
                        else
                        {
                            decimal jChen = Convert.ToInt32(Math.Ceiling(dyY));
                            decimal? jJine = ((decimal)(entity.FirstLength ?? 0) * (entity.FirstPrice ?? 0) + jChen * entity.UnitPrice);
                            decimal? jRate = jJine * entity.ServiceCharge / IRate;

                            amount = jJine + jRate;
                        }
                    }
                    else
                    {
                        // Same-day window: the discount applies only strictly between h:i and
                        // h1:i1 today.
                        DateTime dtE = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h, i, 0);

                        DateTime dtS = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h1, i1, 0);

                        decimal dyJ = Math.Max(0m, Convert.ToDecimal(callTime) - Convert.ToDecimal(entity.FirstLength ?? 0));

                        decimal dyY = dyJ / Convert.ToDecimal(entity.UnitLength);

                        if (DateTime.Now > dtE && DateTime.Now < dtS)
                        {
                            decimal jChen = Convert.ToInt32(Math.Ceiling(dyY));
                            decimal? jJine = ((decimal)(entity.FirstLength ?? 0) * (entity.FirstPrice ?? 0) + jChen * entity.DiscountPrice);
                            decimal? jRate = jJine * entity.ServiceCharge / IRate;

                            amount = jJine + jRate;
                        }
                        else
                        {
                            decimal jChen = Convert.ToInt32(Math.Ceiling(dyY));
                            decimal? jJine = ((decimal)(entity.FirstLength ?? 0) * (entity.FirstPrice ?? 0) + jChen * entity.UnitPrice);
                            decimal? jRate = jJine * entity.ServiceCharge / IRate;

                            amount = jJine + jRate;
                        }
                    }
                }
                else
                {
                    //计算平均话费（无优惠时段）
                    decimal dyJ = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(entity.FirstLength ?? 0));

                    decimal dyY = dyJ / Convert.ToDecimal(entity.UnitLength);

                    // Extra units are rounded up. With callTime 130, FirstLength 60, FirstPrice
                    // 0.01, UnitLength 60, UnitPrice 0.5 and ServiceCharge 10: the remainder 70 s
                    // gives 70/60 rounded up to 2 units, base 60*0.01 + 2*0.5 = 1.6, service
                    // 1.6*10/100 = 0.16, amount 1.76.
                    decimal jChen = Convert.ToInt32(Math.Ceiling(dyY));
                    // The first part is charged in full as FirstLength times FirstPrice even for a
                    // call shorter than FirstLength.
                    decimal? jJine = ((decimal)(entity.FirstLength ?? 0) * (entity.FirstPrice ?? 0) + jChen * entity.UnitPrice);
                    // A null UnitPrice, DiscountPrice or ServiceCharge makes the lifted decimal
                    // arithmetic yield null, so amount ends up null.
                    decimal? jRate = jJine * entity.ServiceCharge / IRate;

                    amount = jJine + jRate;
                }

                // Type comes from the chosen rule and is returned even when amount is null.
                type = entity.Type;

                log.Info("计费价格：" + amount);
            }

            return amount;
        }

        /// <summary>
        /// 住客电话费保存
        /// </summary>
        /// <returns></returns>
        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            // Returns the hotel service's result for saving the call fee and any account entry;
            // the call fee is saved even when no room matches its extension.
            long longMes = 0;

            THAccounts account = new THAccounts();

            //获取正住房间列表
            List<TRRoom> list = ServiceConnect.RoomConnect.SearchRRoomForList(new TRRoom());

            //保存长途话费
            List<TUCallFee> listCallFee = new List<TUCallFee>();

            //保存订单话费账
            List<THAccounts> listAccounts = new List<THAccounts>();
                                   
            // Only the first room whose TelExt equals the extension is used; the break ends the
            // search whether or not an account was created.
            foreach (var item in list)
            {
                if (item.TelExt == tuCallFee.ExtentionNumber)
                {
                    tuCallFee.RoomCode = item.RoomCode;
                    
                    //判断订单类型，写入账户信息
                    var billingList = ServiceConnect.UserConnect.SearchUOrderForList(new TUOrder()).Where(p => p.RoomCode == tuCallFee.RoomCode).ToList();

                    // Orders are fetched with an empty filter and narrowed locally to this room;
                    // any such order sets State to 0 even when charging is switched off.
                    if (billingList.Count > 0)
                    {
                        tuCallFee.State = 0;

                        var dh = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "DH-JF" });

                        // The call is charged to an order only when the DH-JF constant exists and
                        // its first value is 1; the first order found for the room receives the
                        // charge.
                        if (dh.Count > 0 && dh.FirstOrDefault().FirstValue == "1")
                        {
                            var order = billingList.First();

                            account.No = order.OrderNo;
                            account.Name = order.Name;
                            account.RoomNo = order.RoomNo;
                            account.HotelCode = order.Hotelcode;
                            account.ArchivesNo = order.ArchivesNo;
                            account.ConsumeTime = tuCallFee.CallEndTime;
                            account.CreateTime = DateTime.Now;
                            account.Creater = User.GetUser().UserId;
                            // Money is the computed Amount, which is null when no rule matched.
                            account.Money = tuCallFee.Amount;
                            account.BusinessType = "YW-SR-XF-DH";
                            // AnalysisReceivedData always sets CallTime and CallStartTime, so
                            // these Value reads hold for records built by that method.
                            string callTime = Util.Util.getTimeBySeconds(tuCallFee.CallTime.Value);
                            account.BusinessDetail = "房间话费："+ tuCallFee.CallStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "-" + tuCallFee.CallEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss")  + ",通话时间：" + callTime;
                            account.RoomCode = order.RoomCode;
                            account.Num = 1;
                            account.PaymentMethod = User.GetUser().HotelCode + "000003";

                            listAccounts.Add(account);

                            tuCallFee.OrderNo = order.OrderNo;
                        }                        
                    }

                    break;
                }
            }           

            // listCallFee always holds this one record, so the save below always runs;
            // listAccounts stays empty unless an order was charged.
            listCallFee.Add(tuCallFee);

            if (listCallFee.Count > 0)
            {
                longMes = ServiceConnect.HotelConnect.SaveCallFeeAndAccounts(listCallFee, listAccounts);
            }

            return longMes;
        }
    }
}
