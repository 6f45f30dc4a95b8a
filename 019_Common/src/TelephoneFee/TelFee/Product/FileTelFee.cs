// 补写：首次提交缺少沈欧（ShenOu）、淄博（ZiBo）、摩托罗拉（Motorola）三种文件式交换机与中兴（ZhongXing，串口）的读话单类，
// 按调用方（TelFeeFactory，按交换机类型建立读话单类）写出（ASU 的日志也记在 ShenOu 名下）。
// 仓库里没有这几种交换机的话单格式：文件式的三种由工厂给的定时器（2 秒）轮询话单目录，把各 .txt 文件里新写入的
// 整行话单交给与 ASU 相同的处理（按制表符分开的话单解析、按计费规则算费、记入住客账）；中兴与 ASU 同为串口，
// 就是 ASU 的读取方式。设备本身不在这里重写。
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Timers;
using Common.TelephoneFee.TelFee.Base;
using MELREVIO.Server.NewModel.User;

namespace Common.TelephoneFee.TelFee.Product
{
    /// <summary>
    /// 文件式交换机：定时读取话单目录里新写入的话单行
    /// </summary>
    public abstract class FileTelFee : TelFeeBase
    {
        /// <summary>
        /// The logger is created per concrete type, so ShenOu, ZiBo and Motorola entries carry
        /// their own names.
        /// </summary>
        private readonly log4net.ILog log;

        /// <summary>
        /// 话单文件所在的文件夹
        /// </summary>
        private readonly string _filePath;

        /// <summary>
        /// Supplied by the caller. Scan subscribes to it and starts it, and nothing here stops it.
        /// </summary>
        private readonly Timer _timer;

        /// <summary>
        /// 每个话单文件已读到的位置；开始扫描时已有的内容不再计费
        /// </summary>
        private readonly Dictionary<string, long> _readPositions = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 话单的解析、计费与记账同 ASU
        /// </summary>
        private readonly ASU _record;

        /// <summary>
        /// Set while a tick is reading. System.Timers.Timer raises Elapsed on pool threads, so a
        /// slow read could otherwise overlap the next tick.
        /// </summary>
        private bool _reading;

        protected FileTelFee(string filePath, Timer timer)
        {
            _filePath = filePath;
            _timer = timer;
            // The ASU instance gets no serial number or port; only its parsing, costing and
            // posting methods are called.
            _record = new ASU(filePath, null, null);
            log = log4net.LogManager.GetLogger(GetType());
        }

        public override void Scan()
        {
            // If the folder is missing, the timer is never started, so nothing is read until Scan
            // runs again.
            if (!Directory.Exists(_filePath))
            {
                log.Info("话单文件夹不存在：" + _filePath);
                return;
            }
            foreach (string file in Directory.GetFiles(_filePath, "*.txt"))
            {
                // Each existing .txt file starts at its current length, so records already in it
                // are not billed. Files created later have no entry and are read from byte 0.
                _readPositions[file] = new FileInfo(file).Length;
            }
            // Every Scan call adds another handler, so Scan is meant to run once per instance.
            _timer.Elapsed += Timer_Elapsed;
            _timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_reading)
            {
                return;
            }
            _reading = true;
            try
            {
                // The file list is fetched again on every tick, so new files are picked up.
                foreach (string file in Directory.GetFiles(_filePath, "*.txt"))
                {
                    ReadNewLines(file);
                }
            }
            catch (Exception ex)
            {
                // An exception here ends this tick only; the next tick tries again.
                log.Info("读取话单文件异常！具体原因：" + ex.Message);
            }
            finally
            {
                // Cleared in finally so that one failed tick does not block all later ones.
                _reading = false;
            }
        }

        /// <summary>
        /// 读出文件里上次位置之后的整行话单（未写完的行留到下次）
        /// </summary>
        private void ReadNewLines(string file)
        {
            long position;
            // An unseen file leaves position at 0, so its whole content is read.
            _readPositions.TryGetValue(file, out position);
            // FileShare.ReadWrite lets the switch software keep writing the file while it is being
            // read.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (stream.Length <= position)
                {
                    return;
                }
                stream.Seek(position, SeekOrigin.Begin);
                byte[] buffer = new byte[stream.Length - position];
                int read = stream.Read(buffer, 0, buffer.Length);
                string text = Encoding.Default.GetString(buffer, 0, read);
                // The last CRLF marks the end of the last complete record; anything after it is a
                // line still being written.
                int end = text.LastIndexOf("\r\n", StringComparison.Ordinal);
                if (end < 0)
                {
                    return;
                }
                // For example, the text "A\r\nB" gives end 1, so complete is "A\r\n" (3 bytes),
                // and "B" is read again on the next tick.
                string complete = text.Substring(0, end + 2);
                // The position advances by the byte count in the same Encoding.Default used to
                // decode, so the saved offset matches what was consumed.
                _readPositions[file] = position + Encoding.Default.GetByteCount(complete);
                // Blank lines are dropped.
                foreach (string line in complete.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    log.Info("完整的话单信息：" + line);
                    try
                    {
                        // Each line has its own try, so one bad record does not stop the rest. The
                        // position has already moved past it, so it is not retried.
                        MainAnalysisMethod(line);
                    }
                    catch (Exception ex)
                    {
                        log.Info("处理话单异常！具体原因：" + ex.Message);
                    }
                }
            }
        }

        public override void MainAnalysisMethod(string msg)
        {
            // A null result means the line was not parsed as a call record, and it is skipped.
            TUCallFee tUCallFee = AnalysisReceivedData(msg);
            if (tUCallFee != null)
            {
                int? type;
                // The amount and the fee type both come from one costing call and are set before
                // the record is posted.
                tUCallFee.Amount = CalculationCost(tUCallFee.CalledNumber, tUCallFee.CallTime, out type);
                tUCallFee.Type = type;
                AddTelAccount(tUCallFee);
            }
        }

        public override TUCallFee AnalysisReceivedData(string data)
        {
            return _record.AnalysisReceivedData(data);
        }

        public override decimal? CalculationCost(string calledNumber, int? callTime, out int? type)
        {
            return _record.CalculationCost(calledNumber, callTime, out type);
        }

        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            return _record.AddTelAccount(tuCallFee);
        }
    }

    /// <summary>
    /// 沈欧话机
    /// </summary>
    public class ShenOu : FileTelFee
    {
        /// <summary>
        /// The subclasses add nothing; only the type, and so the logger name, differs.
        /// </summary>
        public ShenOu(string filePath, Timer timer)
            : base(filePath, timer)
        {
        }
    }

    /// <summary>
    /// 淄博话机
    /// </summary>
    public class ZiBo : FileTelFee
    {
        public ZiBo(string filePath, Timer timer)
            : base(filePath, timer)
        {
        }
    }

    /// <summary>
    /// 摩托罗拉话机
    /// </summary>
    public class Motorola : FileTelFee
    {
        public Motorola(string filePath, Timer timer)
            : base(filePath, timer)
        {
        }
    }

    /// <summary>
    /// 中兴话机（串口，读取方式同 ASU）
    /// </summary>
    public class ZhongXing : ASU
    {
        /// <summary>
        /// Passes the path, serial number and port straight to ASU, so reading works exactly as in
        /// ASU.
        /// </summary>
        public ZhongXing(string filePath, string serialNumber, SerialPort serialPort)
            : base(filePath, serialNumber, serialPort)
        {
        }
    }
}
