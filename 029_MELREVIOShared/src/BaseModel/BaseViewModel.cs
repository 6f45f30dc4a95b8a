/*
 * Serializable base for view models: a subclass calls RaisePropertyChanged from a setter, and the
 * compiler supplies the calling member's name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MELREVIO.Shared.BaseModel
{
    [Serializable]
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The event's backing field is kept out of serialization, so subscribed handlers are not
        /// serialized with the model.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = "")
        {
            // Reading the event into a local first means a handler removed on another thread
            // between the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
