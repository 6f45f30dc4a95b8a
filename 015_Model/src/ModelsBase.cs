/*
 * Base for models: raises PropertyChanged for a named property and implements IDataErrorInfo with
 * no errors.
 */
using System;
using System.ComponentModel;

namespace Model
{
    [System.Serializable]
    public class ModelsBase : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Virtual so subclasses can add behavior; the null check skips raising the event when no
        /// handler is attached.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
