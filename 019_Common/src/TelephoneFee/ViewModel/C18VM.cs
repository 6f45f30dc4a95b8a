/*
 * View model for a configuration panel that pairs a file path with a serial port choice.
 * SerialList lists the machine's current port names after a "请选择" placeholder.
 */
using System.Collections.Generic;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services;
using System.IO.Ports;
using MELREVIO.Server.Models.Hotel;

namespace Common.TelephoneFee.ViewModel
{
    public class C18VM : MELREVIO.Shared.BaseModel.BaseViewModel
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
        /// Assigns the saved values before init so a stored serialNumber is not overwritten by the
        /// placeholder.
        /// </summary>
        public C18VM(string filePath, string serialNumber)
        {
            FilePath = filePath;
            SerialNumber = serialNumber;
            init();
        }

        /// <summary>
        /// Rebuilds SerialList from SerialPort.GetPortNames() on each call, always keeping the
        /// placeholder at index 0. Ports added after construction are missing until init runs
        /// again.
        /// </summary>
        public void init()
        {
            SerialList = new List<string>();
            SerialList.Add("请选择");
            foreach (string name in SerialPort.GetPortNames())
            {
                SerialList.Add(name);
            }
            // Only a null or empty SerialNumber defaults to the placeholder. A stored port absent
            // from the list is left as is.
            if(string.IsNullOrEmpty(SerialNumber))
                SerialNumber = SerialList[0];
        }

        #endregion
    }
}
