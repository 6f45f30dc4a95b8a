/*
 * Backs the local print settings dialog. On construction it tries to get the Windows Print Spooler
 * service running, makes sure four local configuration keys exist, lists the installed printers,
 * and loads the saved printers, copy counts and bill layout into bindable properties. Printer
 * choices left empty in the settings fall back to the system default printer. The bill layout is a
 * set of boolean flags whose setters clear one another, and a non-empty customized layout clears
 * all of them. OkAddOrEdit writes the current values back to the same configuration keys.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.ServiceProcess;

namespace MELREVIO.Client.Main.ViewModel
{
    public class PrintSettingVm : Common.ViewModelBase.BaseViewModel
    {
        private ObservableCollection<string> _printerList;//打印机列表

        /// <summary>
        /// The Y, B, YJD and ZD printers pair with the ListPrinter, ReportPrinter, IsDesPoitPrint
        /// and BillPrint settings respectively, as loaded in the constructor and saved in
        /// OkAddOrEdit.
        /// </summary>
        private string _ySelectedPrinter;//选中的打印机

        private string _bSelectedPrinter;

        private string _yjdSelectedPrinter;

        private string _zdSelectedPrinter;

        private string _customerListType;//选中的单据类型

        /// <summary>
        /// Copy counts start at 1 until the constructor replaces them with stored values.
        /// </summary>
        private int _yCount = 1;//打印份数

        private int _yjdCount = 1;

        private int _zdCount = 1;

        /// <summary>
        /// Both A4 flags start true in their fields, bypassing the setters; the constructor's
        /// CustomerListType assignment runs the setters and leaves at most one standard flag set
        /// before the stored layout is applied.
        /// </summary>
        private bool _listTypeA421 = true;//单据类型A4_2联

        private bool _listType76 = false;//单据类型76mm
        //76mm左右单据
        private bool _listType76_L = false;//76mm左单据

        private bool _listType76_R = false;//76mm右单据

        private bool _listTypeA431 = true;//单据类型A4_3联

        /// <summary>
        /// 构造方法
        /// </summary>
        public PrintSettingVm()
        {
            //窗体启动时先把Print Spooler服务启动起来然后再获取打印机
            if (PrintServiceExist())
            {
                // Starting a stopped service can fail for lack of rights; any exception here
                // becomes a message asking to run as administrator or start the service manually,
                // and loading continues.
                try
                {
                    // The service is looked up by the same name PrintServiceExist matched against
                    // DisplayName; Refresh reloads the controller's property values before Status
                    // is read.
                    ServiceController sc = new ServiceController("Print Spooler");
                    sc.Refresh();
                    if (sc.Status != ServiceControllerStatus.Running)
                        sc.Start();
                }
                catch
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = "权限不足，请以管理员权限重新运行软件或手动启动Print Spooler服务" });
                }
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new Common.Event.EventHandlerArgs { Message = "找不到Print Spooler服务" });
            }

            // Creates each of these four keys when absent; the list and report printer keys and
            // the list type keys are not checked here.
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.IsDesPoitPrint"))//判断是否存在走款机打印机
                Common.LocalConfigProperties.InsertProperties("LocalSetting.IsDesPoitPrint");//新建项
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.IsDesPoitCopies"))//判断是否存在走款机打印份数
                Common.LocalConfigProperties.InsertProperties("LocalSetting.IsDesPoitCopies");//新建项
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.BillPrint"))//判断是否存在账单打印机
                Common.LocalConfigProperties.InsertProperties("LocalSetting.BillPrint");//新建项
            if (!Common.LocalConfigProperties.IsExistKey("LocalSetting.BillCopies"))//判断是否存在账单打印份数
                Common.LocalConfigProperties.InsertProperties("LocalSetting.BillCopies");//新建项
            // A new PrintDocument's PrinterSettings point at the system default printer, so its
            // name is the fallback for any printer choice with no stored value.
            var printDocument = new System.Drawing.Printing.PrintDocument();
            var defaultName = printDocument.PrinterSettings.PrinterName;//获取默认打印机名称

            // Installed printer names are appended to the collection the PrinterList getter
            // creates lazily, so bound views get a change notification for each addition.
            foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                PrinterList.Add(sPrint);
            }
            YSelectedPrinter = Common.LocalConfigProperties.GetLocalSettingListPrinter();
            BSelectedPrinter = Common.LocalConfigProperties.GetLocalSettingReportPrinter();
            YJDSelectedPrinter = Common.LocalConfigProperties.GetLocalSettingIsDesPoitPrintPrinter();
            ZDSelectedPrinter = Common.LocalConfigProperties.GetLocalSettingBillPrintPrinter();
            // Example: if no bill printer was stored, ZDSelectedPrinter becomes the default
            // printer's name, and saving without changing it stores that name.
            if (string.IsNullOrEmpty(YSelectedPrinter))
                YSelectedPrinter = defaultName;
            if (string.IsNullOrEmpty(BSelectedPrinter))
                BSelectedPrinter = defaultName;
            if (string.IsNullOrEmpty(YJDSelectedPrinter))
                YJDSelectedPrinter = defaultName;
            if (string.IsNullOrEmpty(ZDSelectedPrinter))
                ZDSelectedPrinter = defaultName;
            YCount = Int32.Parse(Common.LocalConfigProperties.GetLocalSettingListCopies());
            // The deposit-machine and bill counts fall back to 1 when the stored value is empty;
            // the list count above is parsed directly.
            YJDCount = string.IsNullOrEmpty(Common.LocalConfigProperties.GetLocalSettingIsDesPoitCopies()) ? 1 : Int32.Parse(Common.LocalConfigProperties.GetLocalSettingIsDesPoitCopies());
            ZDCount = string.IsNullOrEmpty(Common.LocalConfigProperties.GetLocalSettingBillCopies()) ? 1 : Int32.Parse(Common.LocalConfigProperties.GetLocalSettingBillCopies());
            var listType = Common.LocalConfigProperties.GetLocalSettingListType();
            // Assigning CustomerListType runs its setter, which resets the standard flags before
            // the stored layout code below selects one; if the code matches none of the branches,
            // that reset result stays.
            CustomerListType = Common.LocalConfigProperties.GetLocalSettingCustomizedListType();
            
            // Each matching setter switches its own flag on and clears the other flags that setter
            // handles.
            if (listType.Equals(Common.Constants.PRINTCODE1))
            {
                ListTypeA421 = true;
            }
            else if (listType.Equals(Common.Constants.PRINTCODE76))
            {
                ListType76 = true;
            }
            else if (listType.Equals(Common.Constants.PRINTCODE2))
            {
                ListTypeA431 = true;
            }
            else if (listType.Equals(Common.Constants.PRINTCODE76_L))
            {
                ListType76_L = true;
            }
            else if (listType.Equals(Common.Constants.PRINTCODE76_R))
            {
                ListType76_R = true;
            }
        }
        /// <summary>
        /// 判断是否存在print服务
        /// </summary>
        /// <returns>布尔值</returns>
        private bool PrintServiceExist()
        {
            // Matches on DisplayName, not the service name, and stops at the first match; with no
            // match the constructor only shows a not-found message and does not try to start the
            // service.
            bool serviceExist = false;
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                if (service.DisplayName == "Print Spooler")
                {
                    serviceExist = true;
                    break;
                }
            }
            return serviceExist;
        }
        //确定
        public void OkAddOrEdit()
        {
            // Flags are checked in this order and the first one set is saved; when none is set, as
            // after choosing a customized layout, LocalSetting.ListType keeps its previous value.
            if (ListType76 == true)
            {
                var listType = Common.Constants.PRINTCODE76;
                Common.LocalConfigProperties.SetValue("LocalSetting.ListType", listType);
            }
            else if (ListTypeA421 == true)
            {
                var listType = Common.Constants.PRINTCODE1;
                Common.LocalConfigProperties.SetValue("LocalSetting.ListType", listType);
            }
            else if (ListTypeA431 == true)
            {
                var listType = Common.Constants.PRINTCODE2;
                Common.LocalConfigProperties.SetValue("LocalSetting.ListType", listType);
            }
            else if (ListType76_L == true)
            {
                var listType = Common.Constants.PRINTCODE76_L;
                Common.LocalConfigProperties.SetValue("LocalSetting.ListType", listType);
            }
            else if (ListType76_R == true)
            {
                var listType = Common.Constants.PRINTCODE76_R;
                Common.LocalConfigProperties.SetValue("LocalSetting.ListType", listType);
            }
            // The customized type is saved even when empty, alongside every printer and copy
            // count; counts are stored as decimal text and read back with Int32.Parse.
            Common.LocalConfigProperties.SetValue("LocalSetting.CustomizedListType", CustomerListType);
            Common.LocalConfigProperties.SetValue("LocalSetting.ListPrinter", YSelectedPrinter);
            Common.LocalConfigProperties.SetValue("LocalSetting.ReportPrinter", BSelectedPrinter);
            Common.LocalConfigProperties.SetValue("LocalSetting.ListCopies", YCount.ToString());
            Common.LocalConfigProperties.SetValue("LocalSetting.IsDesPoitPrint", YJDSelectedPrinter);
            Common.LocalConfigProperties.SetValue("LocalSetting.IsDesPoitCopies",YJDCount.ToString());
            Common.LocalConfigProperties.SetValue("LocalSetting.BillPrint", ZDSelectedPrinter);
            Common.LocalConfigProperties.SetValue("LocalSetting.BillCopies", ZDCount.ToString());
        }
        /// <summary>
        /// 获取或设置打印机列表
        /// </summary>
        public ObservableCollection<string> PrinterList
        {
            get
            {
                // Created on first read, so the getter never returns null, even after null is
                // assigned through the setter.
                if (_printerList == null)
                {
                    _printerList = new ObservableCollection<string>();
                }
                return _printerList;
            }
            set
            {
                _printerList = value;//给私有变量赋值
                RaisePropertyChanged("PrinterList");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置单据打印机
        /// </summary>
        public string YSelectedPrinter
        {
            get { return _ySelectedPrinter; }
            set
            {
                _ySelectedPrinter = value; //给私有变量赋值
                RaisePropertyChanged("YSelectedPrinter");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置报表打印机
        /// </summary>
        public string BSelectedPrinter
        {
            get { return _bSelectedPrinter; }
            set
            {
                _bSelectedPrinter = value;//给私有变量赋值
                RaisePropertyChanged("BSelectedPrinter");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置走款机打印机
        /// </summary>
        public string YJDSelectedPrinter
        {
            get { return _yjdSelectedPrinter; }
            set
            {
                _yjdSelectedPrinter = value; //给私有变量赋值
                RaisePropertyChanged("YJDSelectedPrinter");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置账单打印机
        /// </summary>
        public string ZDSelectedPrinter
        {
            get { return _zdSelectedPrinter; }
            set
            {
                _zdSelectedPrinter = value; //给私有变量赋值
                RaisePropertyChanged("ZDSelectedPrinter");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置单据打印份数
        /// </summary>
        public int YCount
        {
            get { return _yCount; }
            set
            {
                _yCount = value;
                RaisePropertyChanged("YCount");
            }
        }
        /// <summary>
        /// 获取或设置走款机打印机份数
        /// </summary>
        public int YJDCount
        {
            get { return _yjdCount; }
            set
            {
                _yjdCount = value; //给私有变量赋值
                RaisePropertyChanged("YJDCount");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置账单打印机份数
        /// </summary>
        public int ZDCount
        {
            get { return _zdCount; }
            set
            {
                _zdCount = value; //给私有变量赋值
                RaisePropertyChanged("ZDCount");//调用基类的引发方法
            }
        }
        /// <summary>
        /// 获取或设置客户化单据类型
        /// </summary>
        public string CustomerListType
        {
            get { return _customerListType; }
            set
            {
                _customerListType = value;
                RaisePropertyChanged("CustomerListType");
                // Trim makes a whitespace-only value count as empty, which selects A4 two-part;
                // because that setter clears the other flags, exactly one standard flag is left on
                // in that case.
                if (!string.IsNullOrEmpty(CustomerListType.Trim()))//如果客户化类型里的值不为空，那么标准单据的选中值都设为false
                {
                    ListType76 = false;
                    ListTypeA421 = false;
                    ListTypeA431 = false;
                    ListType76_L = false;
                    ListType76_R = false;
                }
                else
                    ListTypeA421 = true;
            }
        }
        /// <summary>
        /// 获取或设置单据类型76mm
        /// </summary>
        public bool ListType76
        {
            get { return _listType76; }
            set
            {
                _listType76 = value;
                RaisePropertyChanged("ListType76");
                // Clearing the other flags assigns false, which skips their own clearing blocks,
                // so these setters never call each other in a loop.
                if (ListType76)//如果该单据为选中状态
                {
                    ListTypeA421 = false;//设置其它单据为未选中状态
                    ListTypeA431 = false;
                    ListType76_L = false;
                    ListType76_R = false;
                }
            }
        }

        /// <summary>
        /// 获取或设置单据类型76mm左
        /// </summary>
        public bool ListType76_L
        {
            get { return _listType76_L; }
            set
            {
                _listType76_L = value;
                RaisePropertyChanged("ListType76_L");
                // The left and right 76mm setters also clear A4 three-part, so that flag does not
                // stay set along with either of them.
                if (ListType76_L)//如果该单据为选中状态
                {
                    ListType76 = false;//设置其它单据为未选中状态
                    ListType76_R = false;
                    ListTypeA421 = false;
                    ListTypeA431 = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置单据类型76mm右
        /// </summary>
        public bool ListType76_R
        {
            get { return _listType76_R; }
            set
            {
                _listType76_R = value;
                RaisePropertyChanged("ListType76_R");
                if (ListType76_R)//如果该单据为选中状态
                {
                    ListType76_L = false;//设置其它单据为未选中状态
                    ListType76 = false;
                    ListTypeA421 = false;
                    ListTypeA431 = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置单据类型A4_2联
        /// </summary>
        public bool ListTypeA421
        {
            get { return _listTypeA421; }
            set
            {
                _listTypeA421 = value;
                RaisePropertyChanged("ListTypeA421");
                if (ListTypeA421)//如果该单据为选中状态
                {
                    ListType76 = false;//设置其它单据为未选中状态
                    ListTypeA431 = false;
                    ListType76_L = false;
                    ListType76_R = false;
                }
            }
        }
        /// <summary>
        /// 获取或设置单据类型A4_3联
        /// </summary>
        public bool ListTypeA431
        {
            get { return _listTypeA431; }
            set
            {
                _listTypeA431= value;
                RaisePropertyChanged("ListTypeA431");
                // Turning this on clears only ListType76 and ListTypeA421; ListType76_L and
                // ListType76_R keep their current values.
                if (ListTypeA431)//如果该单据为选中状态
                {
                    ListType76 = false;//设置其它单据为未选中状态
                    ListTypeA421 = false;
                }
            }
        }
    }
}
