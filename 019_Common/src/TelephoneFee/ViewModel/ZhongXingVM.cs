/*
 * View model for a panel holding a file path and a serial port choice. SerialList lists the
 * machine's current port names after a "请选择" placeholder.
 */
using System.Collections.Generic;
using System.IO.Ports;

namespace Common.TelephoneFee.ViewModel
{
    public class ZhongXingVM : MELREVIO.Shared.BaseModel.BaseViewModel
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
        /// Stores the incoming values before init so a saved port number is not replaced by the
        /// placeholder.
        /// </summary>
        public ZhongXingVM(string filePath,string number)
        {
            FilePath = filePath;
            SerialNumber = number;
            init();
        }

        /// <summary>
        /// Builds a new SerialList on each call, with the placeholder first and then
        /// SerialPort.GetPortNames() in the order returned. It must be called again to pick up
        /// newly attached ports.
        /// </summary>
        public void init()
        {
            SerialList = new List<string>();
            SerialList.Add("请选择");
            foreach (string name in SerialPort.GetPortNames())
            {
                SerialList.Add(name);
            }
            // Only a null or empty value defaults to the placeholder. A saved port that is missing
            // from the list stays selected.
            if (string.IsNullOrEmpty(SerialNumber))
                SerialNumber = SerialList[0];
        }

        #endregion
    }
}
