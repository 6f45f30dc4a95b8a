/*
 * View model for choosing a wake-up serial port. It exposes the machine's current port names after
 * a "请选择" placeholder, with a file path property that the constructor leaves null.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace Common.TelephoneFee.ViewModel
{
    public class GuoWeiVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region  private

        private string _filePath;

        private string _wakeUpSerialNumber;

        private List<string> _wakeUpSerialList;

        #endregion

        #region public

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; RaisePropertyChanged("FilePath"); }
        }

        public string WakeUpSerialNumber
        {
            get { return _wakeUpSerialNumber; }
            set { _wakeUpSerialNumber = value; RaisePropertyChanged("WakeUpSerialNumber"); }
        }

        public List<string> WakeUpSerialListSerialList
        {
            get { return _wakeUpSerialList; }
            set { _wakeUpSerialList = value; RaisePropertyChanged("WakeUpSerialListSerialList"); }
        }

        #endregion

        #region structor

        /// <summary>
        /// Sets WakeUpSerialNumber before init so a saved wake-up port is kept instead of being
        /// reset to the placeholder.
        /// </summary>
        public GuoWeiVM(string number)
        {
            WakeUpSerialNumber = number;
            init();
        }

        /// <summary>
        /// Creates a new list on each call, with the placeholder at index 0 followed by the names
        /// SerialPort.GetPortNames() returns at that moment.
        /// </summary>
        public void init()
        {
            WakeUpSerialListSerialList = new List<string>();
            WakeUpSerialListSerialList.Add("请选择");
            foreach (string name in SerialPort.GetPortNames())
            {
                WakeUpSerialListSerialList.Add(name);
            }
            // Only a null or empty value falls back to the placeholder. A saved name not found
            // among the ports stays selected.
            if (string.IsNullOrEmpty(WakeUpSerialNumber))
                WakeUpSerialNumber = WakeUpSerialListSerialList[0];
        }

        #endregion
    }
}
