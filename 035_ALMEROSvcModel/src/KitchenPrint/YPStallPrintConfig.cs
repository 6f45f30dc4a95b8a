/*
 * Describes one stall print configuration: which bill type goes to which printer, by what method
 * and in how many copies, scoped by hotel and site codes. It derives from BaseViewModel. The
 * auto-properties Id, StallCode, PrinterCode, HotelCode and SiteCode raise no notification.
 * BillType, PrintMethod, PrintNumber, SelectedPrinter, PrintMode and SelectedPrintModel call
 * RaisePropertyChanged on every set. PrintMethod holds a short code, PrintMode a dictionary of
 * short-to-text choices, and SelectedPrintModel one pair. Nothing here keeps the selected pair and
 * PrintMethod in step, so setting one leaves the other unchanged.
 */
using System;
using MELREVIO.Shared.BaseModel;
using System.Collections.Generic;
using ALMERO.SvcModel.Print.PrintSetting;

namespace ALMERO.SvcModel.KitchenPrint
{
    [Serializable]
    public sealed class YPStallPrintConfig : BaseViewModel
    {
        /// <summary>
        /// ID--有厨打认领非空
        /// PK
        /// </summary>
        public long? Id { get; set; }
        /// <summary>
        /// 档口编码--有厨打认领非空
        /// </summary>
        public string StallCode { get; set; }
        private short? _billType;
        /// <summary>
        /// 账单类型--有厨打认领非空
        /// </summary>
        public short? BillType
        {
            get { return _billType; }
            set
            {
                _billType = value;
                RaisePropertyChanged("BillType");// 属性改变
            }
        }
        /// <summary>
        /// 打印机编码
        /// </summary>
        public string PrinterCode { get; set; }
        /// <summary>
        /// 酒店编码--有厨打认领非空
        /// </summary>
        public string HotelCode { get; set; }
        /// <summary>
        /// 门店编码--有厨打认领非空
        /// </summary>
        public string SiteCode { get; set; }
        private short? _printMethod;
        /// <summary>
        /// 打印方式
        /// </summary>
        public short? PrintMethod
        {
            get { return _printMethod; }
            set
            {
                _printMethod = value;
                RaisePropertyChanged("PrintMethod");// 属性改变
            }
        }
        private int? _printNumber;
        /// <summary>
        /// 打印份数--有厨打认领非空
        /// </summary>
        public int? PrintNumber
        {
            get { return _printNumber; }
            set
            {
                _printNumber = value;
                RaisePropertyChanged("PrintNumber");// 属性改变
            }
        }
        /// <summary>
        /// SelectedPrinter is independent of PrinterCode; assigning a printer object here does not
        /// update PrinterCode.
        /// </summary>
        private YPPrinterManageModel _selectedPrinter;
        /// <summary>
        /// 选中的打印机
        /// </summary>
        public YPPrinterManageModel SelectedPrinter
        {
            get { return _selectedPrinter; }
            set
            {
                _selectedPrinter = value;
                RaisePropertyChanged("SelectedPrinter");// 属性改变
            }
        }
        private Dictionary<short, string> _printModel;
        /// <summary>
        /// 打印方式列表
        /// </summary>
        public Dictionary<short, string> PrintMode
        {
            get { return _printModel; }
            set
            {
                _printModel = value;
                RaisePropertyChanged("PrintMode");// 属性改变
            }
        }
        /// <summary>
        /// KeyValuePair is a struct, so before any assignment SelectedPrintModel is the default
        /// pair, with key 0 and a null value, rather than null.
        /// </summary>
        private KeyValuePair<short, string> _selectedPrintModel;
        /// <summary>
        /// 选中的打印方式
        /// </summary>
        public KeyValuePair<short, string> SelectedPrintModel
        {
            get { return _selectedPrintModel; }
            set
            {
                _selectedPrintModel = value;
                RaisePropertyChanged("SelectedPrintModel");// 属性改变
            }
        }
    }
}
