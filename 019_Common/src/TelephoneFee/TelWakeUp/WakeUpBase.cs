/*
 * Sends a wake-up call setting or cancellation to the hotel's telephone exchange over a serial
 * port. The exchange settings are fetched for the current user's hotel, and nothing is sent when
 * wake-up is off. The exchange type name picks one of three frame formats. Each branch opens the
 * port named by SerialNumber, writes hex-token frames through SerialPortOperation, and closes the
 * port in finally.
 */
using System;
using System.Text;
using log4net;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services;

namespace Common.TelephoneFee.TelWakeUp
{
    public class WakeUpBase
    {
        /// <summary>
        /// 向电话交换机设置叫醒
        /// </summary>
        /// <param name="uClock">叫醒信息</param>
        public static void wakeUp(TUClock uClock)
        {
            ILog log = LogManager.GetLogger(typeof(WakeUpBase));
            try
            {
                // The hotel code comes from the current user, which must be a THUser. SerialNumber
                // from the result names the serial port opened below.
                TelSystem telSystem = ServiceConnect.HotelConnect.GetTelSystem(new TelSystem() { HotelCode = ((THUser)User.GetUser()).HotelCode });
                string serialNumber = telSystem.SerialNumber;
                // With IsWakeUpOpen false, the method returns without touching any port.
                if (telSystem.IsWakeUpOpen)
                {
                    switch (telSystem.TypeName)
                    {
                        case "国威":
                            {
                                SerialPortOperation spo = new SerialPortOperation(serialNumber);
                                // A new instance is never already open, so OpenPort either returns
                                // true or throws into the outer catch.
                                if (spo.OpenPort())
                                {
                                    try
                                    {
                                    // IsOpen equal to 1 sets the call; any other value cancels it.
                                    if (uClock.IsOpen == 1)
                                    {
                                        // ClockTime must have a value here, or reading Value
                                        // throws and the failure is only logged.
                                        int hour = uClock.ClockTime.Value.Hour;
                                        int minute = uClock.ClockTime.Value.Minute;
                                        // Two frames are sent, hour (0x81) then minute (0x82),
                                        // each wrapped in 0x95 with the room and value between.
                                        string hourData = "0x95 0x81 ";
                                        hourData = hourData + "0x" + uClock.RoomMobile;
                                        // Room and time digits follow 0x and are read as hex. Room
                                        // 12 at 7:30 gives hour bytes 149 129 18 7 149. A room
                                        // past ff throws, and that frame is not sent.
                                        hourData = hourData + " 0x" + hour;
                                        hourData += " 0x95";
                                        spo.SerialPortWrite(hourData);
                                        string minuteData = "0x95 0x82 ";
                                        minuteData = minuteData + "0x" + uClock.RoomMobile;
                                        minuteData = minuteData + " 0x" + minute;
                                        minuteData += " 0x95";
                                        spo.SerialPortWrite(minuteData);
                                    }
                                    else
                                    {
                                        //取消叫醒
                                        string hourData = "0x95 0x81 ";
                                        hourData = hourData + "0x" + uClock.RoomMobile;
                                        // A cancel uses the same two frames, with 0x00 in place of
                                        // the hour and of the minute.
                                        hourData += " 0x00 0x95";
                                        spo.SerialPortWrite(hourData);
                                        string minuteData = "0x95 0x82 ";
                                        minuteData = minuteData + "0x" + uClock.RoomMobile;
                                        minuteData += " 0x00 0x95";
                                        spo.SerialPortWrite(minuteData);
                                    }
                                    }
                                    finally
                                    {
                                        // Closing in finally releases the port even when a write
                                        // throws, so a later call can open it again.
                                        spo.ClosePort();
                                    }
                                }
                            }
                            break;
                        case "C18":
                            {
                                SerialPortOperation spo = new SerialPortOperation(serialNumber);
                                if (spo.OpenPort())
                                {
                                    try
                                    {
                                    // These are the cancel values: field1 71 and field2 87, with
                                    // hour and minute 0. Setting a call switches to 47 and 57 and
                                    // the real time.
                                    int hour = 0;
                                    int minute = 0;
                                    int field1 = 71;
                                    int field2 = 87;
                                    if (uClock.IsOpen == 1)
                                    {
                                        hour = uClock.ClockTime.Value.Hour;
                                        minute = uClock.ClockTime.Value.Minute;
                                        field1 = 47;
                                        field2 = 57;
                                    }
                                    int field3 = 5;
                                    int field4 = 229;
                                    int field5 = 1;
                                    // The room text becomes hex tokens of its UTF-8 bytes: room
                                    // "801" gives "38 30 31", which the frame carries as three
                                    // bytes.
                                    string room = SerialPortOperation.ToSpecifiedText(uClock.RoomMobile, SerialPortOperation.SendMode.Hex, Encoding.UTF8);
                                    // The sum, room text without its spaces, hour and minute are
                                    // joined and read as one hex number, modulo 256, which keeps
                                    // its last two hex digits: "33938730" gives 0x30. Non-hex
                                    // text throws.
                                    int checkSum = (int)(Convert.ToInt64(string.Concat(new object[] { field1 + field2 + field3 + field4 + field5, room.Replace(" ", ""), hour, minute }), 16) % 256);
                                    // The checksum is written in lower-case hex without padding,
                                    // so 5 becomes "5", which SerialPortWrite still reads as one
                                    // byte.
                                    string check = string.Format("{0:x}", checkSum);
                                    // Each field goes as one hex byte, space-separated as
                                    // SerialPortWrite reads it: 229 is sent as "e5". Hour and
                                    // minute keep their digits, as in the checksum, so 12 is 0x12.
                                    string data = string.Format("{0:x} {1:x} {2:x} {3:x} {4:x} {5} {6} {7} {8}", new object[] { field1, field2, field3, field4, field5, room, hour, minute, check });
                                    spo.SerialPortWrite(data);
                                    }
                                    finally
                                    {
                                        spo.ClosePort();
                                    }
                                }
                            }
                            break;
                        case "Resend":
                            {
                                SerialPortOperation spo = new SerialPortOperation(serialNumber);
                                if (spo.OpenPort())
                                {
                                    try
                                    {
                                    // ClockTime is read before IsOpen is checked, so a cancel also
                                    // needs a ClockTime value.
                                    int hour = uClock.ClockTime.Value.Hour;
                                    int minute = uClock.ClockTime.Value.Minute;
                                    // Hour and minute are not padded: 7:05 for room 801 gives
                                    // "Q06*750x801#"; a cancel gives "Q06*801#". The text goes out
                                    // as its bytes, turned into the hex tokens SerialPortWrite reads.
                                    string data = "Q06*";
                                    if (uClock.IsOpen == 1)
                                    {
                                        data += hour;
                                        data += minute;
                                        data = data + "0x" + uClock.RoomMobile;
                                    }
                                    else
                                    {
                                        data += uClock.RoomMobile;
                                    }
                                    data += "#";
                                    spo.SerialPortWrite(SerialPortOperation.ToSpecifiedText(data, SerialPortOperation.SendMode.Hex, Encoding.UTF8));
                                    }
                                    finally
                                    {
                                        spo.ClosePort();
                                    }
                                }
                            }
                            break;
                        // Other type names end up here and send nothing.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text, stack trace included, is logged as an error. Nothing is
                // rethrown, so the caller cannot tell a failed call from a sent one.
                log.Error("设置叫醒异常:" + ex);
            }
        }
    }
}
