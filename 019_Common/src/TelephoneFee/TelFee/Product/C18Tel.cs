/*
 * Reads telephone call records from a serial port, prices each call and saves it, sometimes also
 * as a charge on a room account. Scan sets up and opens the port and hooks CommDataReceived. That
 * handler gathers incoming text in tempString and cuts it into records that end in CRLF. Each
 * record is copied to a daily text file when a folder is set, then passed to MainAnalysisMethod.
 * That method runs AnalysisReceivedData to build a TUCallFee, CalculationCost to price it from the
 * stored fee settings, and AddTelAccount to match it to a room and order and save it. An exception
 * while parsing, pricing or saving a record is logged and skips only that record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using Common.TelephoneFee.TelFee.Base;
using Common.TelephoneFee.Util;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.User;
using log4net;
using Microsoft.Win32;

namespace Common.TelephoneFee.TelFee.Product
{
    /// <summary>
    /// One instance keeps one receive buffer, so all text from its port passes through the same
    /// tempString across DataReceived events.
    /// </summary>
    public class C18Tel : TelFeeBase
    {
        readonly ILog log = LogManager.GetLogger(typeof(C18Tel));

        /// <summary>
        /// Directory for the daily copies of raw records; when it is blank or does not exist, no
        /// copy is written but the record is still processed.
        /// </summary>
        private readonly string _filePath;
        /// <summary>
        /// Port name that must appear among the names the system reports, or nothing is opened.
        /// </summary>
        private readonly string _serialNumber;
        /// <summary>
        /// Supplied by the caller; this class sets it up, attaches the handler and opens it.
        /// </summary>
        private readonly System.IO.Ports.SerialPort _serialPort;

        private List<byte> tempBuffer = new List<byte>();
        /// <summary>
        /// Holds decoded text across events until a CRLF arrives; anything after the last CRLF
        /// waits here for the next event.
        /// </summary>
        private string tempString = "";

        /// <summary>
        /// Only stores the arguments; the port is not touched until Scan.
        /// </summary>
        public C18Tel(string filePath,string serialNumber,System.IO.Ports.SerialPort serialPort)
        {
            this._filePath = filePath;
            this._serialNumber = serialNumber;
            this._serialPort = serialPort;

        }

        /// <summary>
        /// After this returns, all record handling happens in CommDataReceived, on the thread
        /// SerialPort uses to raise DataReceived, not on the caller's thread.
        /// </summary>
        public override void Scan()
        {
            StartSerialPortMonitor();
        }

        /// <summary>
        /// A missing port or a failed Open is only logged, so the caller gets no exception and no
        /// data is ever received.
        /// </summary>
        private void StartSerialPortMonitor()
        {
            try
            {
                // Passing false takes names from SerialPort.GetPortNames rather than the registry.
                var commList = GetCOMList(false);
                if (commList.Count == 0)
                {
                    log.Info("当前设备不存在串行端口！");
                    return;
                }

                if (!commList.Contains(_serialNumber))
                {
                    log.Info("当前设备不存在配置的串行端口！");
                    return;
                }

                _serialPort.PortName = _serialNumber;
                _serialPort.BaudRate = 115200;
                _serialPort.DataBits = 8;
                _serialPort.StopBits = StopBits.One;
                _serialPort.Parity = Parity.None;
                // CommDataReceived splits on NewLine, so this value sets where one record ends and
                // the next begins.
                _serialPort.NewLine = "\r\n";
                // A threshold of 1 raises DataReceived as soon as any byte arrives; partial
                // records wait in tempString until their CRLF comes.
                _serialPort.ReceivedBytesThreshold = 1;
                // The handler is attached before Open, so it is in place when the first bytes
                // arrive.
                _serialPort.DataReceived += CommDataReceived;
                try
                {
                    _serialPort.Open();
                }
                catch (Exception ex)
                {
                    log.Error("串行端口打开失败！具体原因：" + ex.Message);
                }

            }
            catch (Exception ex)
            {

                log.Error(ex.Message, ex);
            }


        }

        private byte[] readBuffer;

        /// <summary>
        /// Reads every waiting byte, decodes it with Encoding.Default and appends it to tempString,
        /// then repeatedly cuts off the text up to and including the first CRLF as one record. For
        /// example, if tempString holds "A\r\nB", the record "A\r\n" is handled and "B" stays for a
        /// later event.
        /// </summary>
        private void CommDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                int cnt = _serialPort.BytesToRead;
                if (cnt > 0)
                {
                    readBuffer = new byte[cnt];
                    _serialPort.Read(readBuffer, 0, cnt);
                    tempString += Encoding.Default.GetString(readBuffer, 0, cnt);
                    if (tempString.Contains(_serialPort.NewLine))
                    {
                        log.Info("接受话单消息：" + tempString);
                        while (tempString.Contains(_serialPort.NewLine))
                        {
                            // subStr keeps its trailing CRLF, so WriteLine adds a second line
                            // break in the file and the parser sees the CRLF on the last field.
                            string subStr = tempString.Substring(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                            log.Info("完整的话单信息：" + subStr);
                            
                            if(!string.IsNullOrWhiteSpace(_filePath)&&Directory.Exists(_filePath))
                            {
                                // One file per local day, named yyyyMMdd.txt and opened in Append
                                // mode, so records from earlier events on the same day are kept.
                                var today = DateTime.Now.ToString("yyyyMMdd");
                                var file = new FileStream(_filePath + @"\" + today + ".txt", FileMode.Append,
                                    FileAccess.Write);
                                var sw = new StreamWriter(file);
                                sw.WriteLine(subStr);
                                sw.Close();
                                file.Close();
                            }
                            
                            try
                            {
                                MainAnalysisMethod(subStr);
                            }
                            catch (Exception ex)
                            {
                                log.Error("话单处理异常：" + subStr, ex);
                            }
                            // The record is removed after it is processed; a failure while parsing
                            // or saving skips only that record.
                            tempString = tempString.Remove(0, tempString.IndexOf(_serialPort.NewLine) + _serialPort.NewLine.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached on read or file errors. Clearing tempString drops any partial record
                // already buffered, so buffering restarts from the next bytes received.
                log.Info("接收返回消息异常！具体原因：" + ex.Message);
                tempString = "";
            }
        }

        /// <param name="isUseReg">是否使用注册表</param>
        private List<string> GetCOMList(bool isUseReg)
        {
            // Any error is logged and the names gathered so far are returned, so an empty list can
            // mean either no ports or a failed lookup.
            var comList = new List<string>();

            try
            {
                if (isUseReg)
                {
                    // In registry mode, the port names are the value data under SERIALCOMM, not
                    // the value names.
                    RegistryKey gRk = Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
                    foreach (string sName in gRk.GetValueNames())
                    {
                        var value = gRk.GetValue(sName).ToString();
                        comList.Add(value);
                    }
                }
                else
                {
                    string[] sPortnameStrings = System.IO.Ports.SerialPort.GetPortNames();
                    foreach (string sName in sPortnameStrings)
                    {
                        comList.Add(sName);
                    }
                }

                

            }
            catch (Exception e)
            {
                log.Info("串行端口检查异常！", e);
            }


            return comList;
        }

        /// <summary>
        /// Exceptions from parsing, pricing or saving are not caught here; CommDataReceived catches
        /// them one record at a time.
        /// </summary>
        public override void MainAnalysisMethod(string msg)
        {
            //解析对象
            TUCallFee tuCallFee = AnalysisReceivedData(msg);

            if (tuCallFee != null)
            {
                //计算费用及类型

                int? type;
                // Amount and type stay null when no fee setting matches the called number, and the
                // call is still saved by AddTelAccount.
                tuCallFee.Amount = CalculationCost(tuCallFee.CalledNumber,
                    tuCallFee.CallTime, out type);
                tuCallFee.Type = type;
              
                //根据配置判断是否挂账
                AddTelAccount(tuCallFee);
            }
        }

        private void TestString(string ms)
        {
            tempString += ms;
            if (tempString.Contains("\r\n"))
            {
                Thread.Sleep(800);
                log.Info("接受话单消息为：" + tempString);
                while (tempString.Contains("\r\n"))
                {
                    string subStr = tempString.Substring(0, tempString.IndexOf("\r\n") + "\r\n".Length);
              
                    var today = DateTime.Now.ToString("yyyyMMdd");
                    var file = new FileStream(_filePath + @"\" + today + ".txt", FileMode.Append,
                        FileAccess.Write);
                    var sw = new StreamWriter(file);
                    sw.WriteLine(subStr);
                    sw.Close();
                    file.Close();
                    MainAnalysisMethod(subStr);
                    tempString = tempString.Remove(0, tempString.IndexOf("\r\n") + "\r\n".Length);
                }
            }
        }

        /// <summary>
        /// Splits on single spaces and every space counts, so the fixed positions assume the exact
        /// spacing of the record: 2 extension, 4 called number, 16 date, 17 time of day, 18
        /// duration in seconds.
        /// </summary>
        public override TUCallFee AnalysisReceivedData(string msg)
        {
            TUCallFee tuCallFee = null;
            log.Info("话单数据:" + msg);
            var msgList = msg.Split(' ');

            if (msgList != null && msgList.Length > 0)
            {
                tuCallFee = new TUCallFee();

                var calltype = msgList[0];
                // Fields 16, 17 and 18 must exist, so a record split on single spaces into fewer
                // than 19 parts throws here and the caller skips the record.
                var callstarttime = msgList[16];
                var endtime = msgList[17];
                DateTime calltime = default(DateTime);
                IFormatProvider df = new System.Globalization.CultureInfo("zh-CN", true);
                // When field 16 alone parses as a full date and time, it gives the start directly.
                if (DateTime.TryParseExact(callstarttime, "yyyy/MM/dd HH:mm:ss", df, System.Globalization.DateTimeStyles.AllowInnerWhite,

                    out calltime))
                {
                    tuCallFee.CallStartTime = calltime;
                    log.Info("1通话开始时间：" + callstarttime);
                }
                else
                {
                    // Otherwise the date comes from fixed positions in field 16 (year 0–3, month
                    // 5–6, day 8–9) and the time from field 17 (hour 0–1, minute 3–4, second 6–7).
                    // A field that is too short or not numeric throws, and the record is skipped.
                    int year = int.Parse(callstarttime.Substring(0, 4));

                    int month = int.Parse(callstarttime.Substring(5, 2));

                    int day = int.Parse(callstarttime.Substring(8, 2));

                    int hour = int.Parse(endtime.Substring(0, 2));

                    int minute = int.Parse(endtime.Substring(3, 2));

                    int seconds = int.Parse(endtime.Substring(6, 2));

                    tuCallFee.CallStartTime= new DateTime(year, month, day, hour, minute, seconds);

                    log.Info("2通话开始时间：" + callstarttime + endtime);
                }

                tuCallFee.CreateTime = DateTime.Now;
                // CallTime is whole seconds; Convert.ToInt32 accepts trailing white space such as
                // the record's CRLF.
                tuCallFee.CallTime = Convert.ToInt32(msgList[18]);
                tuCallFee.ExtentionNumber = msgList[2];
                tuCallFee.CalledNumber = msgList[4];
                // State starts at 1; AddTelAccount sets it to 0 when the room has an order.
                tuCallFee.State = 1;
                // HotelCode comes from the logged-in user, not from the record.
                tuCallFee.HotelCode = User.GetUser().HotelCode;

                DateTime calltime2 = default(DateTime);
                // The end time is the start time plus the call length in seconds, whichever
                // branch runs.
                if (DateTime.TryParseExact(callstarttime, "yyyy/MM/dd HH:mm:ss", df, 

                    System.Globalization.DateTimeStyles.AllowInnerWhite, out calltime2))
                {
                    // For example, a start of 10:00:00 and a CallTime of 95 give an end of
                    // 10:01:35.
                    tuCallFee.CallEndTime = tuCallFee.CallStartTime.Value.AddSeconds(tuCallFee.CallTime ?? 0);
                    log.Info("1通话结束时间：" + callstarttime);
                }
                else
                {
                    int year = int.Parse(callstarttime.Substring(0, 4));

                    int month = int.Parse(callstarttime.Substring(5, 2));

                    int day = int.Parse(callstarttime.Substring(8, 2));

                    int hour = int.Parse(endtime.Substring(0, 2));

                    int minute = int.Parse(endtime.Substring(3, 2));

                    int seconds = int.Parse(endtime.Substring(6, 2));

                    tuCallFee.CallEndTime = tuCallFee.CallStartTime.Value.AddSeconds(tuCallFee.CallTime ?? 0);

                    log.Info("2通话结束时间：" + callstarttime);
                }

                
                log.Info("通话时间：" + msgList[18] + ",主叫号码：" + msgList[2] + ",被叫号码：" + msgList[4]);
            }
            
            return tuCallFee;
        }

        /// <summary>
        /// Fetches all fee settings with IsDelete 0 from the service on every call and keeps those
        /// whose AreaNumber is a prefix of the called number. An empty AreaNumber matches every
        /// number, so it wins only when no longer prefix matches. Returns null, with type null,
        /// when nothing matches.
        /// </summary>
        public override decimal? CalculationCost(string calledNumber, int? callTime,out int? type)
        {
            // ServiceCharge is a percentage: amount = cost + cost × ServiceCharge / 100, so a cost
            // of 4 with ServiceCharge 10 gives 4.4.
            int unit = 100;

            decimal? amount = null;
            type = null;

            var settingList =
                (from p in ServiceConnect.UserConnect.SearchCallFeeSettingForList(new Hashtable() { { "IsDelete", 0 } })
                 where calledNumber.StartsWith(p.AreaNumber)
                 select p).ToList();

            if (settingList.Count > 0)
            {
                // When several area codes are prefixes of the number, the longest one is used.
                var setting = (from p in settingList orderby p.AreaNumber.Length descending select p).FirstOrDefault();

                if (!string.IsNullOrWhiteSpace(setting.DiscountPeriod))
                {
                    // DiscountPeriod is read as eight digits, HHmmHHmm: the first four are the
                    // discount start and the last four the end. For example, 22000700 starts at
                    // 22:00 and ends at 07:00.
                    int AMHH = int.Parse(setting.DiscountPeriod.Substring(4, 2));
                    int AMmm = int.Parse(setting.DiscountPeriod.Substring(6, 2));

                    int PMHH = int.Parse(setting.DiscountPeriod.Substring(0, 2));
                    int PMmm = int.Parse(setting.DiscountPeriod.Substring(2, 2));

                    // When the discount end hour is below the start hour, the window crosses
                    // midnight, so it covers times after the start time or before the end time.
                    if ((AMHH - PMHH) < 0)
                    {
                        DateTime yesterday = DateTime.Now.AddDays(-1);
                        // The window is tested against DateTime.Now, the moment the record is
                        // processed, not against the call's start time.
                        DateTime PM = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, PMHH, PMmm, 0);
                        DateTime AM = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, AMHH, AMmm, 0);

                        // Seconds past the first block are billed in whole units rounded up. For
                        // example, with 95 s, FirstLength 60 and UnitLength 30: 35/30 rounds up to
                        // 2 units. A call shorter than FirstLength is billed for the first block
                        // only.
                        decimal per = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(setting.FirstLength ?? 0));
                        // A null UnitLength makes everypart null, so .Value throws; a zero
                        // UnitLength throws on division. Either way CommDataReceived logs the
                        // error and skips the record.
                        decimal? everypart = per / setting.UnitLength;
                        var unitPart = everypart.Value;

                        //存在折扣及加收
                        if (DateTime.Now > PM || DateTime.Now < AM)
                        {
                            // The first block costs FirstLength × FirstPrice, for example 60 ×
                            // 0.05 = 3; adding 2 units at a DiscountPrice of 0.5 gives 4. A null
                            // DiscountPrice or ServiceCharge makes the whole amount null.
                            decimal? cost = (decimal)(setting.FirstLength ?? 0) * (setting.FirstPrice ?? 0)
                                            + Convert.ToInt32(Math.Ceiling(unitPart)) * setting.DiscountPrice;
                            amount = cost + cost * setting.ServiceCharge / unit;
                        }
                        else//不存在折扣及加收
                        {
                            decimal? cost = (decimal)(setting.FirstLength ?? 0) * (setting.FirstPrice ?? 0)
                                            + Convert.ToInt32(Math.Ceiling(unitPart)) * setting.UnitPrice;
                            amount = cost + cost * setting.ServiceCharge / unit;
                        }
                    }
                    else
                    {
                        // Same-day window: the discount applies only strictly between start and
                        // end. For example, 12001400 covers times after 12:00 and before 14:00.
                        DateTime AM = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, AMHH, AMmm, 0);
                        DateTime PM = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, PMHH, PMmm, 0);

                        decimal per = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(setting.FirstLength ?? 0));
                        decimal? everypart = per / setting.UnitLength;
                        var unitPart = everypart.Value;

                        //存在折扣及加收
                        if (DateTime.Now > PM && DateTime.Now < AM)
                        {
                            decimal? cost = (decimal)(setting.FirstLength ?? 0) * (setting.FirstPrice ?? 0)
                                            + Convert.ToInt32(Math.Ceiling(unitPart)) * setting.DiscountPrice;
                            amount = cost + cost * setting.ServiceCharge / unit;
                        }
                        else//不存在折扣及加收
                        {
                            decimal? cost = (decimal)(setting.FirstLength ?? 0) * (setting.FirstPrice ?? 0)
                                            + Convert.ToInt32(Math.Ceiling(unitPart)) * setting.UnitPrice;
                            amount = cost + cost * setting.ServiceCharge / unit;
                        }
                    }
                }
                else
                {
                    // Without a DiscountPeriod, every extra unit is priced at UnitPrice at any
                    // hour.
                    decimal per = Math.Max(0m, Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(setting.FirstLength ?? 0));
                    decimal? everypart = per / setting.UnitLength;
                    var unitPart = everypart.Value;

                    decimal? cost = (decimal)(setting.FirstLength ?? 0) * (setting.FirstPrice ?? 0)
                                    + Convert.ToInt32(Math.Ceiling(unitPart)) * setting.UnitPrice;
                    amount = cost + cost * setting.ServiceCharge / unit;
                }

              
                // Type comes from the matched setting, and MainAnalysisMethod stores it on the
                // call.
                type = setting.Type;

                log.Info("计费价格："+amount);
                

            }

            return amount;

        }



        /// <summary>
        /// Returns whatever SaveCallFeeAndAccounts returns. The call fee is saved every time. An
        /// account entry is added only when a room's TelExt equals the extension, that room has an
        /// order, and the DH-JF constant has FirstValue "1".
        /// </summary>
        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            //数据库执行最后的结果
            long line = 0;

            THAccounts itemAccount = new THAccounts();

            // Fetches every room, and below every order, then filters them in memory.
            var allrooms = ServiceConnect.RoomConnect.SearchRRoomForList(new TRRoom());

            List<TUCallFee> tuCallFees=new List<TUCallFee>();
            List<THAccounts> thAccountsList=new List<THAccounts>();

            var roomlist = (from p in allrooms where p.TelExt == tuCallFee.ExtentionNumber select p).ToList();
            if (roomlist.Count > 0)
            {
                // When several rooms share the extension, the first one returned is used; the same
                // goes for the first matching order below.
                tuCallFee.RoomCode = roomlist.FirstOrDefault().RoomCode;
                var orderlist =
                    (from p in ServiceConnect.UserConnect.SearchUOrderForList(new TUOrder())
                     where p.RoomCode == tuCallFee.RoomCode
                     select p).ToList();
                if (orderlist.Count > 0)
                {
                    // State becomes 0 whenever the room has an order, even when no account entry
                    // is created.
                    tuCallFee.State = 0;
                    var threconcilation = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() {Code = "DH-JF"});
                    if (threconcilation.Count>0&&threconcilation.FirstOrDefault().FirstValue == "1")
                    {
                        var tuOrder = orderlist.First();
                        itemAccount.No = tuOrder.OrderNo;
                        itemAccount.Name = tuOrder.Name;
                        itemAccount.RoomNo = tuOrder.RoomNo;
                        itemAccount.HotelCode = tuOrder.Hotelcode;
                        itemAccount.ArchivesNo = tuOrder.ArchivesNo;
                        itemAccount.ConsumeTime = tuCallFee.CallEndTime;
                        itemAccount.CreateTime = DateTime.Now;
                        itemAccount.Creater = User.GetUser().UserId;
                        itemAccount.Money = tuCallFee.Amount;
                        itemAccount.BusinessType = "YW-SR-XF-DH";

                        // Formats the duration for the detail text; the cast throws if CallTime is
                        // null.
                        var calltime = Util.Util.getTimeBySeconds((int)tuCallFee.CallTime);

                        itemAccount.BusinessDetail = "房间话费："+tuCallFee.CallStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "-" +
                                                     tuCallFee.CallEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + ",通话时间："+calltime+"";
                        itemAccount.RoomCode = tuOrder.RoomCode;
                        itemAccount.Num = 1;
                        itemAccount.PaymentMethod = User.GetUser().HotelCode + "000003";
                        thAccountsList.Add(itemAccount);
                        // OrderNo links the saved call to the order only when an account entry is
                        // created.
                        tuCallFee.OrderNo = tuOrder.OrderNo;
                    }
                    
                }
            }

            tuCallFees.Add(tuCallFee);

            if (tuCallFees.Count > 0)
            {
                // The call fee and any account entry are passed together in a single save call.
                line = ServiceConnect.HotelConnect.SaveCallFeeAndAccounts(tuCallFees, thAccountsList);
            }

            return line;

        }
    }
}
