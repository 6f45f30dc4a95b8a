/*
 * Backs a print settings dialog. The constructor reads the stored document type, printer, copies,
 * preview mode and custom document code from StockPrintConfig into bindable properties. Confirm
 * writes them back through StockPrintConfig.Save and closes the host window. The document type is
 * a private string exposed as two radio-style booleans, and the option lists for copies, printers
 * and preview come from static iterators.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.StockManage.ViewModel
{
    public class PrintSettingViewModel : BaseViewModel
    {
        private int _selectedCopies;
        private string _selectedPrinter;
        private int _selectedPreviewMode;

        /// <summary>
        /// Only these two values check a radio button; any other stored type leaves both unchecked.
        /// </summary>
        private const string TypeA4 = "A4";
        private const string Type76 = "76";

        private string _customDocCode;

        private string _docType;
        private Window _host;

        private ICommand _commandCancel;
        private ICommand _commandComfirm;

        /// <summary>
        /// These are lazy iterators, so each enumeration re-runs its generator; Printers re-reads
        /// the installed printers every time it is enumerated.
        /// </summary>
        public IEnumerable<int> Copies { get; set; } = PrintCopies();

        public IEnumerable<string> Printers { get; set; } = PrinterNames();

        public IEnumerable<KeyValuePair<string, int>> PrintPreview { get; set; } = PreviewModes();

        public PrintSettingViewModel()
            : this(null)
        {
        }

        public PrintSettingViewModel(Window host)
        {
            // In a designer nothing is read from the config and _host stays null.
            if (IsInDesignMode)
            {
                return;
            }
            _host = host;
            DocType = StockPrintConfig.GetPrintDocType();
            CustomDocCode = StockPrintConfig.GetPrintCustomDoc();
            var printerName = StockPrintConfig.GetPrinterName();
            // A missing printer name becomes the placeholder entry that PrinterNames yields first;
            // ComfirmFunc turns it back into an empty string on save.
            SelectedPrinter = string.IsNullOrWhiteSpace(printerName) ? "请选择" : printerName;
            int copies;
            // Stored values that do not parse leave the defaults of 0 for copies and preview, and
            // 0 is not one of the Copies entries.
            if (int.TryParse(StockPrintConfig.GetPrintCopies(), out copies))
            {
                SelectedCopies = copies;
            }
            int preview;
            if (int.TryParse(StockPrintConfig.GetPrintPreview(), out preview))
            {
                SelectedPreviewMode = preview;
            }
        }

        private bool IsInDesignMode
        {
            get
            {
                return
                    (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }

        public bool Is76Checked
        {
            get { return DocType == Type76; }
            set
            {
                // Unchecking does nothing; only checking sets the type, and the DocType setter
                // then notifies both booleans so the other radio clears.
                if (value)
                {
                    DocType = Type76;
                }
            }
        }

        public bool IsA4Checked
        {
            get { return DocType == TypeA4; }
            set
            {
                if (value)
                {
                    DocType = TypeA4;
                }
            }
        }

        public string CustomDocCode
        {
            get { return _customDocCode; }
            set
            {
                _customDocCode = value;
                RaisePropertyChanged("CustomDocCode");
            }
        }

        public int SelectedCopies
        {
            get { return _selectedCopies; }
            set
            {
                _selectedCopies = value;
                RaisePropertyChanged("SelectedCopies");
            }
        }

        public string SelectedPrinter
        {
            get { return _selectedPrinter; }
            set
            {
                _selectedPrinter = value;
                RaisePropertyChanged("SelectedPrinter");
            }
        }

        public int SelectedPreviewMode
        {
            get { return _selectedPreviewMode; }
            set
            {
                _selectedPreviewMode = value;
                RaisePropertyChanged("SelectedPreviewMode");
            }
        }

        private string DocType
        {
            get { return _docType; }
            set
            {
                _docType = value;
                RaisePropertyChanged("Is76Checked");
                RaisePropertyChanged("IsA4Checked");
            }
        }

        public ICommand CommandComfirm
        {
            get { return _commandComfirm ?? (_commandComfirm = new RelayCommand(ComfirmFunc)); }
        }

        public ICommand CommandCancel
        {
            get { return _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc)); }
        }

        private void ComfirmFunc()
        {
            try
            {
                // If Save throws, the success box and Close are skipped and the exception
                // propagates to the caller.
                StockPrintConfig.Save(DocType, SelectedPrinter == "请选择" ? string.Empty : SelectedPrinter, SelectedCopies,
                    SelectedPreviewMode, CustomDocCode);
                NotificationShow.ShowSuccessBox(Constants.SUCCESS);
                _host.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        private void CancelFunc()
        {
            _host.Close();
        }

        static IEnumerable<int> PrintCopies()
        {
            yield return 1;
            yield return 2;
            yield return 3;
            yield return 4;
            yield return 5;
        }

        static IEnumerable<KeyValuePair<string, int>> PreviewModes()
        {
            // The two display labels map to 1 and 0, the integer values stored in
            // SelectedPreviewMode.
            yield return new KeyValuePair<string, int>("是", 1);
            yield return new KeyValuePair<string, int>("否", 0);
        }

        static IEnumerable<string> PrinterNames()
        {
            yield return "请选择";
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                yield return printerName;
            }
        }
    }
}
