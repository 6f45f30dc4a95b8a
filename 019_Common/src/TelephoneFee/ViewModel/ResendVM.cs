/*
 * View model for a panel holding a file path and a serial port choice. SerialList presents the
 * machine's current port names after a "请选择" placeholder.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services;
using System.IO.Ports;

namespace Common.TelephoneFee.ViewModel
{
    public class ResendVM : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        #region  private

        private string _filePath;

        private string _serialNumber;

        private List<string> _serialList;

        #endregion

        #region public

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; RaisePropertyChanged("FilePath"); }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; RaisePropertyChanged("SerialNumber"); }
        }

        public List<string> SerialList
        {
            get { return _serialList; }
            set { _serialList = value; RaisePropertyChanged("SerialList"); }
        }

        #endregion

        #region structor

        /// <summary>
        /// Sets the incoming values before init so a stored serialNumber survives the placeholder
        /// default.
        /// </summary>
        public ResendVM(string filePath, string serialNumber)
        {
            FilePath = filePath;
            SerialNumber = serialNumber;
            init();
        }

        /// <summary>
        /// Replaces SerialList on each call with the placeholder at index 0 and then the names from
        /// SerialPort.GetPortNames(). The list reflects the ports present at the time of the call.
        /// </summary>
        public void init()
        {
            SerialList = new List<string>();
            SerialList.Add("请选择");
            foreach (string name in SerialPort.GetPortNames())
            {
                SerialList.Add(name);
            }
            // Only null or empty falls back to the placeholder. A stored name not found among the
            // current ports stays selected.
            if (string.IsNullOrEmpty(SerialNumber))
                SerialNumber = SerialList[0];
        }

        #endregion

    }
}
