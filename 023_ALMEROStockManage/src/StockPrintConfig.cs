/*
 * Reads and writes the stock print settings, kept as key=value lines in a properties file. Every
 * getter reloads the file through PropertiesUtil, creating an empty file first if none exists, and
 * returns an empty string for a missing key. Save overwrites StockPrintConfig.properties with all
 * the settings plus Configured=1, whose presence GetIsConfigured tests.
 */
using System.IO;
using ALMERO.Common;
using ALMERO.Common.Config;
using System.Collections;

namespace ALMERO.StockManage
{
    public class StockPrintConfig
    {
        //检查是否存在该关键字
        public static bool IsExistKey(string key)
        {
            Hashtable ht = GetProperties();
            if (ht.ContainsKey(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Callers use the returned PropertiesUtil as a Hashtable. An empty file is created first,
        /// so a first run starts with no settings instead of a missing file.
        /// </summary>
        private static PropertiesUtil GetProperties()
        {
            if (!File.Exists(Constants.StockPrintConfigName))
            {
                using (FileStream fs = File.Create(Constants.StockPrintConfigName))
                {
                }
            }
            return new PropertiesUtil(Constants.StockPrintConfigName);
        }

        public static PropertiesUtil InsertProperties(string key)
        {
            return new PropertiesUtil(Constants.StockPrintConfigName, key);
        }

        public static string GetValue(string key)
        {
            Hashtable ht = GetProperties();
            if (ht.ContainsKey(key))
            {
                // A missing key gives string.Empty, never null, so callers such as the paper-type
                // and preview checks can compare the result directly.
                return ht[key].ToString();
            }
            return string.Empty;
        }

        public static string GetPrintDocType()
        {
            return GetValue("StockPrintConfig.PrintDocType");
        }

        public static string GetPrintCustomDoc()
        {
            return GetValue("StockPrintConfig.PrintCustomDoc");
        }
        public static string GetPrinterName()
        {
            return GetValue("StockPrintConfig.PrinterName");
        }

        public static string GetPrintCopies()
        {
            return GetValue("StockPrintConfig.PrintCopies");
        }

        public static string GetPrintPreview()
        {
            return GetValue("StockPrintConfig.PrintPreview");
        }

        public static bool GetIsConfigured()
        {
            return IsExistKey("Configured");
        }

        public static void Save(string docType, string printerName, int copies, int preview, string customDoc = "")
        {
            // FileMode.Create truncates any existing file, so every setting is written again here.
            // Copies and preview are written as decimal text, which GetPrintCopies and
            // GetPrintPreview later return as strings.
            using (var fs = new FileStream("StockPrintConfig.properties", FileMode.Create, FileAccess.ReadWrite))
            {
                using (var sw = new StreamWriter(fs))
                {
                    sw.WriteLine("Configured=1");
                    sw.WriteLine("StockPrintConfig.PrintDocType=" + docType);
                    sw.WriteLine("StockPrintConfig.PrinterName=" + printerName);
                    sw.WriteLine(string.Format("StockPrintConfig.PrintCopies={0}", copies));
                    sw.WriteLine(string.Format("StockPrintConfig.PrintPreview={0}", preview));
                    sw.WriteLine("StockPrintConfig.PrintCustomDoc=" + customDoc);
                }
            }
        }
    }
}
