/*
 * View model for a settings panel that holds a file path and a chosen serial port. SerialList
 * shows the machine's current port names after a "请选择" placeholder.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services;
using System.IO.Ports;

namespace Common.TelephoneFee.ViewModel
{
    public class ASUVM : MELREVIO.Shared.BaseModel.BaseViewModel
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
        /// SerialNumber is set before init so a saved port name is kept rather than replaced by the
        /// placeholder.
        /// </summary>
        public ASUVM(string filePath, string number)
        {
            FilePath = filePath;
            SerialNumber = number;
            init();
        }

        /// <summary>
        /// Builds a new SerialList on each call: index 0 is always the placeholder, followed by the
        /// names from SerialPort.GetPortNames() in the order returned. Ports attached later appear
        /// only after init runs again.
        /// </summary>
        public void init()
        {
            SerialList = new List<string>();
            SerialList.Add("请选择");
            foreach (string name in SerialPort.GetPortNames())
            {
                SerialList.Add(name);
            }
            // Only a null or empty value falls back to the placeholder. A saved name that is not
            // in the list stays selected unchanged.
            if (string.IsNullOrEmpty(SerialNumber))
                SerialNumber = SerialList[0];
        }

        #endregion

    }
}
