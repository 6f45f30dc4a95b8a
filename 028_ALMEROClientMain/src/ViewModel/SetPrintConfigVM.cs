/*
 * Backs a printer settings screen for five print jobs: bill, order, shift, report and reservation.
 * Each job is tied to an installed printer, and every job except the report also has a copy count
 * and a paper format. The constructor runs Init, which first tries to get the Print Spooler
 * service running. Init then makes sure all thirteen PrintSetConfig keys exist, fills PrinterList
 * from the installed printers and loads the saved values into the bound properties. OkAddOrEdit
 * writes the same thirteen keys back, so the key strings in the two methods must stay paired.
 * Formats are translated both ways between the stored text "76" and the list entry "76/80mm".
 */
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.Models;
using MELREVIO.Shared.BaseModel;
using System;
using System.Linq;

namespace ALMERO.Client.Main.ViewModel
{
    /// <summary>
    /// Every setter stores the value and raises PropertyChanged with a literal name, so renaming a
    /// property means updating its string too; no setter checks or limits the value it is given.
    /// </summary>
    public class SetPrintConfigVM : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Starts empty and is filled only by Init, which appends the installed printer names and
        /// then puts a placeholder entry at index 0.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> _printerList;
        /// <summary>
        /// 打印机列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> PrinterList
        {
            get 
            {
                // Lazy creation lets Init add to the collection through the getter without
                // assigning it first; the getter itself adds no entries.
                if (_printerList == null)
                {                    
                    //获取本机所有打印机列表
                    _printerList = new System.Collections.ObjectModel.ObservableCollection<string>();
                }
                return _printerList;
            }
            set 
            { 
                _printerList = value;
                // Replacing the whole collection notifies bindings; adding or removing items
                // inside it is reported by ObservableCollection itself.
                RaisePropertyChanged("PrinterList");
            }
        }

        /// <summary>
        /// The report job has no copy count or format, so OkAddOrEdit saves only this printer name
        /// for it.
        /// </summary>
        private string _bbSelectedPrinter;
        /// <summary>
        /// 报表打印
        /// </summary>
        public string BBSelectedPrinter
        {
            get { return _bbSelectedPrinter; }
            set
            {
                _bbSelectedPrinter = value;
                RaisePropertyChanged("BBSelectedPrinter");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<int> _PageNumList;
        /// <summary>
        /// 页数列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<int> PageNumList
        {
            get
            {
                // The first read seeds the choices 1 to 5; a later set replaces them wholesale.
                if (_PageNumList == null)
                {
                    _PageNumList = new System.Collections.ObjectModel.ObservableCollection<int>();
                    _PageNumList.Add(1);
                    _PageNumList.Add(2);
                    _PageNumList.Add(3);
                    _PageNumList.Add(4);
                    _PageNumList.Add(5);
                }
                return _PageNumList;
            }
            set 
            {
                _PageNumList = value;
                RaisePropertyChanged("PageNumList");
            }
        }


        private string _zdSelectedPrinter;
        /// <summary>
        /// 账单打印
        /// </summary>
        public string ZDSelectedPrinter
        {
            get { return _zdSelectedPrinter; }
            set
            {
                _zdSelectedPrinter = value;
                RaisePropertyChanged("ZDSelectedPrinter");
            }
        }

        /// <summary>
        /// Starts at 1, and Init sets it to 1 again when the stored copies value is null or empty.
        /// </summary>
        private int _zdCount = 1;
        /// <summary>
        /// 账单打印份数
        /// </summary>
        public int ZDCount
        {
            get { return _zdCount; }
            set
            {
                _zdCount = value;
                RaisePropertyChanged("ZDCount");
            }
        }

        /// <summary>
        /// Holds the display form such as "76/80mm"; OkAddOrEdit stores "76" for any value
        /// containing "76", and Init maps it back.
        /// </summary>
        private string _zdPrintFormat;
        /// <summary>
        /// 账单打印纸张格式
        /// </summary>
        public string ZDPrintFormat
        {
            get { return _zdPrintFormat; }
            set
            {
                _zdPrintFormat = value;
                RaisePropertyChanged("ZDPrintFormat");
            }
        }

        private string _jbSelectedPrinter;
        /// <summary>
        /// 交班打印
        /// </summary>
        public string JBSelectedPrinter
        {
            get { return _jbSelectedPrinter; }
            set
            {
                _jbSelectedPrinter = value;
                RaisePropertyChanged("JBSelectedPrinter");
            }
        }

        private int _jbCount = 1;
        /// <summary>
        /// 交班打印份数
        /// </summary>
        public int JBCount
        {
            get { return _jbCount; }
            set
            {
                _jbCount = value;
                RaisePropertyChanged("JBCount");
            }
        }

        private string _jbPrintFormat;
        /// <summary>
        /// 交班打印纸张格式
        /// </summary>
        public string JBPrintFormat
        {
            get { return _jbPrintFormat; }
            set
            {
                _jbPrintFormat = value;
                RaisePropertyChanged("JBPrintFormat");
            }
        }

        private string _djSelectedPrinter;
        /// <summary>
        /// 点单打印
        /// </summary>
        public string DJSelectedPrinter
        {
            get { return _djSelectedPrinter; }
            set
            {
                _djSelectedPrinter = value;
                RaisePropertyChanged("DJSelectedPrinter");
            }
        }

        private int _djCount = 1;
        /// <summary>
        /// 点单打印份数
        /// </summary>
        public int DJCount
        {
            get { return _djCount; }
            set
            {
                _djCount = value;
                RaisePropertyChanged("DJCount");
            }
        }

        private string _djPrintFormat;
        /// <summary>
        /// 点单打印纸张格式
        /// </summary>
        public string DJPrintFormat
        {
            get { return _djPrintFormat; }
            set
            {
                _djPrintFormat = value;
                RaisePropertyChanged("DJPrintFormat");
            }
        }

        private string _ydSelectedPrinter;
        /// <summary>
        /// 预定单打印
        /// </summary>
        public string YDSelectedPrinter
        {
            get { return _ydSelectedPrinter; }
            set
            {
                _ydSelectedPrinter = value;
                RaisePropertyChanged("YDSelectedPrinter");
            }
        }

        private int _ydCount = 1;
        /// <summary>
        /// 预订单打印份数
        /// </summary>
        public int YDCount
        {
            get { return _ydCount; }
            set
            {
                _ydCount = value;
                RaisePropertyChanged("YDCount");
            }
        }



        private string _ydPrintFormat;
        /// <summary>
        /// 预定单打印纸张格式
        /// </summary>
        public string YDPrintFormat
        {
            get { return _ydPrintFormat; }
            set
            {
                _ydPrintFormat = value;
                RaisePropertyChanged("YDPrintFormat");
            }
        }

        /// <summary>
        /// Seeded with "76/80mm" only on first read; Init uses that same text as the default for
        /// the bill, order and shift formats.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> _printFormatList;
        /// <summary>
        /// 账单打印纸张格式列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> PrintFormatList
        {
            get
            {
                if (_printFormatList == null)
                {
                    _printFormatList = new System.Collections.ObjectModel.ObservableCollection<string>();
                    _printFormatList.Add("76/80mm");
                }
                return _printFormatList;
            }
            set
            {
                _printFormatList = value;
                RaisePropertyChanged("PrintFormatList");
            }
        }

        /// <summary>
        /// Seeded with "A4" only; YDPrintFormat is saved as it stands and falls back to "A4" when
        /// the stored value is empty.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> _ydPrintFormatList;
        /// <summary>
        /// 预定打印纸张格式列表
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<string> YDPrintFormatList
        {
            get
            {
                if (_ydPrintFormatList == null)
                {
                    _ydPrintFormatList = new System.Collections.ObjectModel.ObservableCollection<string>();
                    _ydPrintFormatList.Add("A4");
                }
                return _ydPrintFormatList;
            }
            set
            {
                _ydPrintFormatList = value;
                RaisePropertyChanged("YDPrintFormatList");
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// All loading, including the spooler check and the config reads, happens here, so creating
        /// this view model can show warning boxes.
        /// </summary>
        public SetPrintConfigVM()
        {
            Init();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Saves each job's printer, copies and format under the same thirteen keys that Init
        /// checks. Copy counts are written as decimal text, so ZDCount 2 becomes "2". For the bill,
        /// order and shift formats, any text containing "76" is saved as just "76": "76/80mm"
        /// becomes "76", while "A4" is saved unchanged. The reservation format is never reduced
        /// this way.
        /// </summary>
        public void OkAddOrEdit()
        {
            PrintSetConfig.SetValue("PrintSetConfig.BillPrint", ZDSelectedPrinter);
            PrintSetConfig.SetValue("PrintSetConfig.BillCopies", ZDCount.ToString());
            PrintSetConfig.SetValue("PrintSetConfig.BillPrintFormat", ZDPrintFormat.Contains("76") ? "76" : ZDPrintFormat);
            
            PrintSetConfig.SetValue("PrintSetConfig.OrderPrint", DJSelectedPrinter);
            PrintSetConfig.SetValue("PrintSetConfig.OrderCopies", DJCount.ToString());
            PrintSetConfig.SetValue("PrintSetConfig.OrderPrintFormat", DJPrintFormat.Contains("76") ? "76" : DJPrintFormat);
            
            PrintSetConfig.SetValue("PrintSetConfig.ShiftPrint", JBSelectedPrinter);
            PrintSetConfig.SetValue("PrintSetConfig.ShiftCopies", JBCount.ToString());
            PrintSetConfig.SetValue("PrintSetConfig.ShiftPrintFormat", JBPrintFormat.Contains("76") ? "76" : JBPrintFormat);

            // Only the report printer is saved for this job.
            PrintSetConfig.SetValue("PrintSetConfig.ReportPrinter", BBSelectedPrinter);
            
            PrintSetConfig.SetValue("PrintSetConfig.ReservePrinter", YDSelectedPrinter);
            PrintSetConfig.SetValue("PrintSetConfig.ReserveCopies", YDCount.ToString());
            PrintSetConfig.SetValue("PrintSetConfig.ReservePrintFormat", YDPrintFormat);
        }

        /// <summary>
        /// The order of steps matters. The spooler is handled before printers are enumerated,
        /// missing keys are inserted before the getters read them, and the placeholder is inserted
        /// only after all installed names have been added.
        /// </summary>
        private void Init()
        {
            // One flag per key checked below, in the same order in which OkAddOrEdit saves the
            // keys.
            bool b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, b13;

            #region 打印机
            // The code tries to start the spooler only when a service with that display name
            // exists; otherwise it shows a warning and loading continues.
            if (PrintServiceExist())
            {
                try
                {
                    System.ServiceProcess.ServiceController controller = new System.ServiceProcess.ServiceController("Print Spooler");
                    // Refresh makes Status reflect the service's current state before the
                    // comparison.
                    controller.Refresh();
                    if (controller.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                    { 
                        // Start is issued without waiting for the Running state, so the service
                        // may still be starting when the printers are read below.
                        controller.Start();
                    } 
                }
                catch
                {
                    // Any exception from querying or starting the service ends up here and only
                    // produces a warning; Init then continues with the config reads.
                    MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("权限不足，请以管理员权限重新运行软件或手动启动Print Spooler服务！");
                }
            }
            else
            {
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("找不到Print Spooler服务！");
            }
            
            #endregion

            #region 打印配置
            // 从Config文件中读取
            b1 = PrintSetConfig.IsExistKey("PrintSetConfig.BillPrint");
            b2 = PrintSetConfig.IsExistKey("PrintSetConfig.BillCopies");
            b3 = PrintSetConfig.IsExistKey("PrintSetConfig.BillPrintFormat");

            b4 = PrintSetConfig.IsExistKey("PrintSetConfig.OrderPrint");
            b5 = PrintSetConfig.IsExistKey("PrintSetConfig.OrderCopies");
            b6 = PrintSetConfig.IsExistKey("PrintSetConfig.OrderPrintFormat");

            b7 = PrintSetConfig.IsExistKey("PrintSetConfig.ShiftPrint");
            b8 = PrintSetConfig.IsExistKey("PrintSetConfig.ShiftCopies");
            b9 = PrintSetConfig.IsExistKey("PrintSetConfig.ShiftPrintFormat");

            b10 = PrintSetConfig.IsExistKey("PrintSetConfig.ReportPrinter");  

            b11 = PrintSetConfig.IsExistKey("PrintSetConfig.ReservePrinter");
            b12 = PrintSetConfig.IsExistKey("PrintSetConfig.ReserveCopies");
            b13 = PrintSetConfig.IsExistKey("PrintSetConfig.ReservePrintFormat");

            // Each key that IsExistKey reports as missing is passed to InsertProperties, so the
            // getters further down run only after all thirteen keys have been checked.
            if (!b1)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.BillPrint");
            }
            if (!b2)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.BillCopies");
            }
            if (!b3)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.BillPrintFormat");
            }
            if (!b4)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.OrderPrint");
            }
            if (!b5)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.OrderCopies");
            }
            if (!b6)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.OrderPrintFormat");
            }
            if (!b7)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ShiftPrint");
            }
            if (!b8)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ShiftCopies");
            }
            if (!b9)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ShiftPrintFormat");
            }
            if (!b10)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ReportPrinter");
            }
            if (!b11)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ReservePrinter");
            }
            if (!b12)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ReserveCopies");
            }
            if (!b13)
            {
                PrintSetConfig.InsertProperties("PrintSetConfig.ReservePrintFormat");
            }

            //本机所有打印机列表
            System.Drawing.Printing.PrintDocument prndoc = new System.Drawing.Printing.PrintDocument();
            string defaultPrinter = prndoc.PrinterSettings.PrinterName;
            // InstalledPrinters yields printer names as strings, which are appended in enumeration
            // order.
            foreach (string allPrinters in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                PrinterList.Add(allPrinters);
            }
            // Inserting after enumeration puts the placeholder ahead of every printer name.
            PrinterList.Insert(0, "请选择");

            // Printer names are assigned exactly as stored, with no check against PrinterList.
            ZDSelectedPrinter = PrintSetConfig.GetBillPrint();
            JBSelectedPrinter = PrintSetConfig.GetShiftPrint();
            BBSelectedPrinter = PrintSetConfig.GetReportPrinter();
            DJSelectedPrinter = PrintSetConfig.GetOrderPrint();
            YDSelectedPrinter = PrintSetConfig.GetReservePrinter();

            // A null or empty value falls back to 1; otherwise the stored text is parsed, so "3"
            // gives 3. Each getter is called twice on these lines.
            ZDCount = string.IsNullOrEmpty(PrintSetConfig.GetBillCopies()) ? 1 : int.Parse(PrintSetConfig.GetBillCopies());
            JBCount = string.IsNullOrEmpty(PrintSetConfig.GetShiftCopies()) ? 1 : int.Parse(PrintSetConfig.GetShiftCopies());
            DJCount = string.IsNullOrEmpty(PrintSetConfig.GetOrderCopies()) ? 1 : int.Parse(PrintSetConfig.GetOrderCopies());
            YDCount = string.IsNullOrEmpty(PrintSetConfig.GetReserveCopies()) ? 1 : int.Parse(PrintSetConfig.GetReserveCopies());

            // Empty values and values containing "76" are shown as "76/80mm", the reverse of the
            // reduction in OkAddOrEdit: stored "76" gives "76/80mm", and stored "A4" stays "A4".
            ZDPrintFormat = (string.IsNullOrEmpty(PrintSetConfig.GetBillPrintFormat()) || PrintSetConfig.GetBillPrintFormat().Contains("76")) ? "76/80mm" : PrintSetConfig.GetBillPrintFormat();
            JBPrintFormat = (string.IsNullOrEmpty(PrintSetConfig.GetShiftPrintFormat()) || PrintSetConfig.GetShiftPrintFormat().Contains("76")) ? "76/80mm" : PrintSetConfig.GetShiftPrintFormat();
            DJPrintFormat = (string.IsNullOrEmpty(PrintSetConfig.GetOrderPrintFormat()) || PrintSetConfig.GetOrderPrintFormat().Contains("76")) ? "76/80mm" : PrintSetConfig.GetOrderPrintFormat();
            // The reservation format has no "76" mapping; only an empty value is replaced, and it
            // is replaced with "A4".
            YDPrintFormat = string.IsNullOrEmpty(PrintSetConfig.GetReservePrintFormat()) ? "A4" : PrintSetConfig.GetReservePrintFormat();
            #endregion
        }

        /// <summary>
        /// Scans every service and compares display names exactly, stopping at the first match; it
        /// returns false when no service matches.
        /// </summary>
        private bool PrintServiceExist()
        {  
            bool exist = false;
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController se in services)
            {
                if (se.DisplayName == "Print Spooler")
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }
        #endregion
    }
}
