using System;
using System.Text;

namespace MELREVIO.Server.NewModel.GuestControl
{
    /// <summary>
    /// Builds the text body of a guest-control command from its parts.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Layout is a 2-digit hex command code, 4 hex digits, a 20-character hex tag, a
        /// 2-character room state, then endstr as given.
        /// </summary>
        public string GetMessageBody(Cmmand cmd, string datalength, string data, string roomstate, string endstr)
        {
            // Each ASCII byte of data becomes hex and is left-padded with zeros to 20 characters;
            // a longer result is kept whole, not cut.
            string tagIndex=GetDataTo16(data).PadLeft(20,'0');
            // The command enum value is written in hex and padded to two digits, e.g. value 0x03
            // gives "03" and 0x81 gives "81".
            return ((int)cmd).ToString("x").PadLeft(2, '0')
                + datalength.Length.ToString("x4")
                + tagIndex
                + roomstate.PadLeft(2, '0')
                + endstr;

        }
        /// <summary>
        /// 长度16位
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string GetDataTo16(string str)
        {
            byte[] lbtEncoded = System.Text.Encoding.ASCII.GetBytes(str);
            string HexString = string.Empty;
            // Convert.ToString(byte, 16) drops leading zeros, so a byte below 0x10 adds one hex
            // digit instead of two; e.g. "AB" gives "4142".
            for (int i = 0; i < lbtEncoded.Length; i++)
            {
                HexString = HexString + Convert.ToString(lbtEncoded[i], 16);
            }
            return HexString;
        }
    }
}
