/*
 * Wraps one named serial port fixed at 2400 baud with 8 data bits, no parity and one stop bit.
 * Callers open it, write space-separated hex tokens that become raw bytes, then close it. The
 * static converter turns text into such tokens or back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace Common.TelephoneFee.TelWakeUp
{
    public class SerialPortOperation
    {
        /// <summary>
        /// 数据发送模式
        /// </summary>
        public enum SendMode
        {
            /// <summary>
            /// Character reads the input as hex tokens and decodes them into text; Hex turns text
            /// into hex tokens, as ToSpecifiedText shows.
            /// </summary>
            Character,//以字符形式发送数据
            Hex//以十六进制形式发送数据
        }
        /// <summary>
        /// 初始化SerialPort类的新实例
        /// </summary>
        SerialPort serialPort = new SerialPort();

        public SerialPortOperation(string portName)
        {
            this.serialPort.PortName = portName;
            this.serialPort.BaudRate = 2400;
            this.serialPort.Parity = Parity.None;
            this.serialPort.DataBits = 8;
            this.serialPort.StopBits = StopBits.One;
            //设置字符编码为系统默认编码
            this.serialPort.Encoding = System.Text.Encoding.Default;
        }
        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns>串口打开返回true,否则为false</returns>
        public bool OpenPort()
        {
            bool result = false;
            try
            {
                // If the port is already open, it is left as it is: false is returned and the
                // buffers are kept.
                if (!this.serialPort.IsOpen)
                {
                    this.serialPort.Open();     //打开串口
                    // Stale bytes in both buffers are dropped right after opening, so the first
                    // write and read start empty.
                    this.serialPort.DiscardInBuffer();   //清空接收缓存区
                    this.serialPort.DiscardOutBuffer();     //清空发送缓冲区
                    result = true;
                }
            }
            catch (Exception)
            {

                // Exceptions from Open, such as a missing or busy port, reach the caller
                // unchanged.
                throw;
            }

            return result;
        }
        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns>成功关闭返回true,否则为false</returns>
        public bool ClosePort()
        {
            bool result = false;
            try
            {
                // Close is called whether or not the port is open; the method returns true or
                // throws.
                this.serialPort.Close();
                result = true;
            }
            catch (Exception)
            {

                throw;
            }
            return result;
        }
        /// <summary>
        /// 以十六进制形式发送数据
        /// </summary>
        /// <param name="textData">待发送的数据</param>
        public bool SerialPortWrite(string textData)
        {
            if (serialPort == null)  //虚拟串口没有初始化
            {
                return false;
            }
            if (!this.serialPort.IsOpen)//判断串口是否开启
            {
                return false;
            }

            #region 发送十六进制数据
            try
            {
                // The input is space-separated hex tokens, not text: "0x95 81" becomes bytes 149
                // and 129, since base-16 Convert.ToByte accepts an optional 0x prefix.
                string[] strSplit = textData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                List<byte> buf = new List<byte>();
                foreach (string s in strSplit)
                {
                    // A token above ff throws OverflowException, and non-hex text throws
                    // FormatException. All tokens are parsed before Write, so one bad token means
                    // nothing is sent.
                    buf.Add(System.Convert.ToByte(s, 16));
                }
                this.serialPort.Write(buf.ToArray(), 0, buf.Count);
            }
            catch (Exception)
            {

                throw;
            }
            #endregion
            return true;
        }

        /// <summary>

        /// 处理接收的数据

        /// </summary>

        /// <param name="text">数据字符串</param>

        /// <param name="mode">发送区显示模式</param>

        /// <param name="encoding">编码</param>

        public static string ToSpecifiedText(string text, SendMode mode, Encoding encoding)
        {
            string buf = "";

            switch (mode)
            {
                case SendMode.Character:
                    // Trimming and splitting discard extra spaces, and each token is parsed as one
                    // hex byte before decoding: "51 30" in UTF-8 gives "Q0".
                    text = text.Trim();

                    string[] singleChars = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    List<byte> p = new List<byte>();

                    foreach (string singleChar in singleChars)
                    {
                        p.Add(Convert.ToByte(singleChar, 16));
                    }
                    buf = encoding.GetString(p.ToArray());
                    break;
                case SendMode.Hex:
                    char[] chars = text.ToCharArray();
                    byte[] bytes = encoding.GetBytes(chars);

                    foreach (byte singleByte in bytes)
                    {
                        // Bytes are written without padding, in upper case and space-separated:
                        // "8#" in UTF-8 gives "38 23", and a byte 0x05 gives "5".
                        buf += Convert.ToString(singleByte, 16).ToUpper() + " ";
                    }
                    break;
                default:
                    break;
            }
            return buf.Trim();
        }
    }
}
