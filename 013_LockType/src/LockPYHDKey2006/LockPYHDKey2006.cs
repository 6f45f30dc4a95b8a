using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LockType.LockPYHDKey2006
{
    /// <summary>
    /// Declarations for the PYHDKey2006 encoder library; this class wraps no operations of its own
    /// and callers use the static imports directly.
    /// </summary>
    public class LockPYHDKey2006
    {
        /// <summary>
        /// Shared static buffer, so concurrent callers touching it would see each other's data.
        /// </summary>
        public static StringBuilder sRom;

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="commID">串口号</param>
        /// <param name="handle">窗口句柄</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "OpenCom")]
        public static extern int OpenCom(IntPtr handle, int commID);

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "CloseCom")]
        public static extern int CloseCom();

        /// <summary>
        /// 写入房间号
        /// </summary>
        /// <param name="sRom">房间号</param>
        /// <param name="FloorCode">层号</param>
        /// <param name="FloorLayCode">楼栋号</param>
        /// <param name="RoomCode">房间组</param>
        /// <param name="iSubRoomCode">子房间</param>
        /// <param name="iEndDateTime">截止时间</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "WriteGuestKey")]
        public static extern int WriteGuestKey(StringBuilder sRom,
           int FloorCode, int FloorLayCode, int RoomCode, int iSubRoomCode, string iEndDateTime);

        /// <summary>
        /// Takes a raw address and a caller-allocated buffer to receive the message text.
        /// </summary>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "GetMessageStr")]
        public static extern int GetMessageStr(IntPtr iAddr, StringBuilder sStr);

        /// <summary>
        /// Converts a numeric error code into text written into the buffer the caller supplies.
        /// </summary>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "GetErrInfo")]
        public static extern int GetErrInfo(int iErrCode, StringBuilder sErrStr);

        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="sRom"></param>
        /// <param name="iFloor"></param>
        /// <param name="iSLayer"></param>
        /// <param name="iELayer"></param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "WriteKeyStop")]
        public static extern int WriteKeyStop(StringBuilder sRom, int iFloor, int iSLayer, int iELayer);

        /// <summary>
        /// 注销用户卡
        /// </summary>
        /// <param name="sRom">房间号</param>
        /// <param name="castData">子房间</param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "WriteReadDataKey")]
        public static extern int WriteReadDataKey(StringBuilder sRom, int castData);

        /// <summary>
        /// 开锁
        /// </summary>
        /// <param name="sRom"></param>
        /// <param name="castData"></param>
        /// <returns></returns>
        [DllImport(@"C:\jtelockdll\PYHDKey2006.dll", EntryPoint = "ReadDataCardInfo")]
        public static extern int ReadDataCardInfo(StringBuilder sRom, int castData);

        public LockPYHDKey2006()
        {
        }
    }
}
