// Stand-in for Prism 4's Microsoft.Practices.Prism.Interactivity.InteractionRequest, written from this
// project's callers (one file imports the namespace): a view model raises a request with a Notification
// or Confirmation; the view listens to Raised and calls the callback when the user is done.
using System;

namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest
{
    /// <summary>给用户看的通知：标题与内容。</summary>
    public class Notification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }

    /// <summary>要用户确认的通知；Confirmed 由界面填上。</summary>
    public class Confirmation : Notification
    {
        public bool Confirmed { get; set; }
    }

    public class InteractionRequestedEventArgs : EventArgs
    {
        public InteractionRequestedEventArgs(Notification context, Action callback)
        {
            Context = context;
            Callback = callback;
        }

        public Notification Context { get; private set; }

        /// <summary>交互结束后由界面调用。</summary>
        public Action Callback { get; private set; }
    }

    public interface IInteractionRequest
    {
        event EventHandler<InteractionRequestedEventArgs> Raised;
    }

    public class InteractionRequest<T> : IInteractionRequest where T : Notification
    {
        public event EventHandler<InteractionRequestedEventArgs> Raised;

        public void Raise(T context)
        {
            Raise(context, c => { });
        }

        /// <summary>发出请求；界面处理完后以同一个 context 调用 callback。</summary>
        public void Raise(T context, Action<T> callback)
        {
            var handler = Raised;
            if (handler != null) handler(this, new InteractionRequestedEventArgs(context, () => callback(context)));
        }
    }
}
