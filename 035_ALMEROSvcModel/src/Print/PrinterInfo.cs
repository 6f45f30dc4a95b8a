/*
 * A plain data holder for one print job: printer names, the list of detail rows to print, a copy
 * count and two format settings, with no validation, change tracking or notification.
 */
using System.Collections.Generic;
using ALMERO.SvcModel.Print.RealPrint;

namespace ALMERO.SvcModel.Print
{
    /// <summary>
    /// 账单打印信息
    /// </summary>
    public class PrinterInfo
    {
        public string StallName
        {
            get;
            set;
        }

        public string DeviceName
        {
            get;
            set;
        }
        /// <summary>
        /// 备用打印机
        /// </summary>
        public string BackupDeviceName
        {
            get;
            set;
        }

        /// <summary>
        /// Starts null, since nothing initialises it.
        /// </summary>
        public List<PrintDetailsModel> PrintDishList
        {
            get;
            set;
        }

        /// <summary>
        /// Copy count kept as text; nothing here parses or checks it.
        /// </summary>
        public string NumberCopies
        {
            get;
            set;
        }

        ///<summary>
        /// 打印格式
        ///</summary>
        public short? PrintFormat
        {
            get;
            set;
        }

        ///<summary>
        /// 打印方式
        ///</summary>
        public short? PrintMethod
        {
            get;
            set;
        }
    }
}
