/*
 * Decides whether the program runs as the linked-hotel version by reading a flag from an XML file
 * under the application base directory; a missing file counts as not linked.
 */
using System;
using MELREVIO.Shared.Utils;

namespace MELREVIO.Server.Common
{
    /// <summary>
    /// 公共方法扩展类
    /// </summary>
    public class CommEx
    {
        /// <summary>
        /// 取得是否是连锁信息
        /// 返回值类型 true:连锁版本  false:非连锁版本
        /// </summary>
        /// <returns></returns>
        public static bool IsLinkHotelVesion()
        {
            try
            {

                string linkFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\DATA\\LinkHotel.xml";

                if (System.IO.File.Exists(linkFilePath))
                {
                    XmlFiles xmlFile = new XmlFiles(linkFilePath);
                    string isLinkStr = xmlFile.GetNodeValue("//Setings");

                    // Only the exact string "1" means linked; any other value, including null or
                    // "1" with spaces, gives false.
                    if (isLinkStr == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                // Any failure while reading is rethrown as a new Exception holding only the
                // original message text, not the inner exception.
                throw new Exception("获得连锁版本的时候出错:" + err.Message);
            }
        }
    }
}
