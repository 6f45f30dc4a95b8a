/*
 * Checks whether a file is held by another handle by trying to open it for reading with no sharing
 * allowed, then closing it again at once.
 */
using System.IO;

namespace ALMERO.Common.Common
{
    /// <summary>
    /// 常用公共方法
    /// </summary>
    public class CommonFun
    {
        #region 检测文件是否被占用
        /// <summary>
        /// 检测文件是否被占用
        /// </summary>
        /// <param name="fileName">路径</param>
        /// <returns>true表示正在使用,false没有使用</returns>
        public static bool IsFileInUse(string fileName)
        {
            var inUse = true;
            FileStream fs = null;
            try
            {

                // Any exception, including a missing file or a bad path, leaves inUse true.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read,
                FileShare.None);
                inUse = false;
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return inUse;//true表示正在使用,false没有使用
        }
        #endregion
    }
}
