/*
 * Keeps the current user's favourite report lists in an XML file named by the user's Id inside a
 * ReportCollect folder under the application directory. Each list is stored as text under its own
 * key, CollectReport or CollectSynth. The getters read the file on every call and cache the result
 * in a static property. CkFile creates the folder and file before every read or write. File errors
 * are swallowed, so a failed read returns an empty string and a failed write is lost without
 * notice.
 */
using System;
using System.IO;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;

namespace ALMERO.Common.Utils
{
    /// <summary>
    /// 报表收藏辅助类
    /// </summary>
    public sealed class ReportCollect
    {

        /// <summary>
        /// Folder only; GetFileName adds the per-user file name to the same base.
        /// </summary>
        private static readonly string path = AppDomain.CurrentDomain.BaseDirectory + "ReportCollect\\";

        /// <summary>
        /// 报表
        /// </summary>
        private static string CollectReport { get; set; }

        /// <summary>
        /// 综合
        /// </summary>
        private static string CollectSynth { get; set; }


        #region 报表

        /// <summary>
        /// 设置报表收藏(数据格式:ReportName|ReportCode|ReportType)
        /// </summary>
        /// <param name="collectvalue">数据格式:ReportName|ReportCode|ReportType</param>
        public static void SetCollectReport(string collectvalue)
        {
            CollectReport = collectvalue;
            // The value goes to the file at once; nothing is batched.
            SetValueByKey("CollectReport", collectvalue);
        }

        /// <summary>
        /// 获取报表收藏(数据格式:ReportName|ReportCode|ReportType用"#"隔开不同报表)
        /// </summary>
        /// <returns>数据格式:ReportName|ReportCode|ReportType用"#"隔开不同报表</returns>
        public static string GetCollectReport()
        {
            CollectReport = GetValueByKey("CollectReport");
            return CollectReport;
        }
        #endregion

        #region 综合

        /// <summary>
        /// 设置综合报表收藏列
        /// </summary>
        /// <param name="collectvalue">设置综合报表收藏列</param>
        public static void SetCollectSynth(string collectvalue)
        {
            CollectReport = collectvalue;
            SetValueByKey("CollectSynth", collectvalue);
        }

        /// <summary>
        /// 获取综合报表收藏列(数据格式:ReportName|ReportCode|ReportType用"#"隔开不同报表)
        /// </summary>
        /// <returns>数据格式:ReportName|ReportCode|ReportType</returns>
        public static string GetCollectSynth()
        {
            CollectSynth = GetValueByKey("CollectSynth");
            return CollectSynth;
        }
        #endregion

        #region 公共部分

        /// <summary>
        /// 根据指定的key 获取值
        /// </summary>
        /// <param name="key">收藏报表/综合(CollectReport/CollectSynth)</param>
        /// <returns>根据key返回值</returns>
        static string GetValueByKey(string key)
        {

            string result = string.Empty;
            if (CkFile())
            {
                bool isfind = false;
                XmlFiles xmlFile = new XmlFiles(GetFileName());
                try
                {
                    // The key is prefixed with "//", the XPath form for a node at any depth.
                    result = xmlFile.GetNodeValue("//" + key);
                    isfind = true;
                }
                catch (Exception)
                {
                }
                // A lookup that throws is taken as a missing key: a node with empty text is added
                // and the empty string is returned.
                if (!isfind)
                {
                    xmlFile.AddNode(key, "");
                }
            }

            return result;
        }

        /// <summary>
        /// 根据指定的key 设置值
        /// </summary>
        /// <param name="key">收藏报表/综合(CollectReport/CollectSynth)</param>
        /// <param name="value">设置的值</param>
        static void SetValueByKey(string key, string value)
        {
            if (CkFile())
            {
                try
                {
                    XmlFiles xmlFile = new XmlFiles(GetFileName());
                    xmlFile.UpdateNode(key, value);
                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <returns>返回文件名</returns>
        private static string GetFileName()
        {
            // Calls StockUsers.GetStockUser on each use, so the file follows whichever user is
            // current at that moment.
            return AppDomain.CurrentDomain.BaseDirectory + "ReportCollect\\" + (StockUsers.GetStockUser()).Id + ".xml";
        }

        /// <summary>
        /// 检查文件是否存在不存在则创建
        /// </summary>
        /// <returns>1-成功 0-失败</returns>
        static bool CkFile()
        {
            try
            {
                string filePath = GetFileName();
                XmlFiles xmlFile = new XmlFiles();
                // An existing file is left untouched; otherwise the folder is created if needed
                // and a new XML file is written.
                if (!File.Exists(filePath))
                {
                    if (!Directory.Exists(path))//如果不存在就创建path文件夹 
                    {
                        Directory.CreateDirectory(path);
                    }
                    xmlFile.CreateXml(filePath);
                }
                return true;
            }
            catch (Exception)
            {

                // Any IO or permission error here makes both callers skip the file.
                return false;
            }
        }

        #endregion
    }
}
