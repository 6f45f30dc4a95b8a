// Stand-in for Prism 4's Microsoft.Practices.Prism.Events, written from this project's callers (nine files
// import the namespace; none publishes yet): IEventAggregator.GetEvent<TEvent>(), and
// CompositePresentationEvent<T> with Subscribe (ThreadOption, keepSubscriberReferenceAlive, filter),
// Publish and Unsubscribe. UIThread delivery posts to the SynchronizationContext the aggregator was made on
// (delivered at once when it was made where there was none).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>订阅者在哪个线程收到事件。</summary>
    public enum ThreadOption
    {
        /// <summary>发布者的线程，Publish 返回前收到。</summary>
        PublisherThread,
        /// <summary>界面线程（创建 EventAggregator 时的同步上下文）。</summary>
        UIThread,
        /// <summary>线程池线程。</summary>
        BackgroundThread
    }

    /// <summary>一次订阅的凭据，用于退订。</summary>
    public class SubscriptionToken
    {
    }

    /// <summary>事件的基类；由 EventAggregator 创建并交给它界面线程的上下文。</summary>
    public abstract class EventBase
    {
        protected internal SynchronizationContext UIContext { get; internal set; }
    }

    /// <summary>按类型取事件对象；同一类型总是同一个对象。</summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType { UIContext = _uiContext };
                    _events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }

    /// <summary>带载荷 TPayload 的事件。</summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// 订阅。keepSubscriberReferenceAlive 为 false 时只弱引用订阅者，订阅者被回收后自动失效；
        /// filter 返回 false 的载荷不送给该订阅者。
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            var subscription = new Subscription
            {
                Token = new SubscriptionToken(),
                Action = new DelegateReference(action, keepSubscriberReferenceAlive),
                Filter = filter == null ? null : new DelegateReference(filter, keepSubscriberReferenceAlive),
                ThreadOption = threadOption
            };
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        /// <summary>把载荷送给每个仍然有效、且过滤条件接受它的订阅者。</summary>
        public virtual void Publish(TPayload payload)
        {
            var targets = new List<KeyValuePair<Subscription, Action<TPayload>>>();
            lock (_subscriptions)
            {
                for (int i = _subscriptions.Count - 1; i >= 0; i--)
                {
                    var s = _subscriptions[i];
                    var action = (Action<TPayload>)s.Action.Target;
                    var filter = s.Filter == null ? null : (Predicate<TPayload>)s.Filter.Target;
                    if (action == null || (s.Filter != null && filter == null))
                    {
                        _subscriptions.RemoveAt(i);
                        continue;
                    }
                    if (filter == null || filter(payload))
                    {
                        targets.Insert(0, new KeyValuePair<Subscription, Action<TPayload>>(s, action));
                    }
                }
            }
            foreach (var target in targets)
            {
                var action = target.Value;
                switch (target.Key.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        if (UIContext != null) UIContext.Post(_ => action(payload), null);
                        else action(payload);
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => Equals(s.Action.Target, subscriber));
            }
        }

        public virtual bool Contains(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                return _subscriptions.Exists(s => s.Token == token);
            }
        }

        private sealed class Subscription
        {
            public SubscriptionToken Token;
            public DelegateReference Action;
            public DelegateReference Filter;
            public ThreadOption ThreadOption;
        }
    }

    /// <summary>对委托的强引用或弱引用（弱引用时只弱引用委托的目标对象）。</summary>
    internal sealed class DelegateReference
    {
        private readonly Delegate _strong;
        private readonly WeakReference _weakTarget;
        private readonly MethodInfo _method;
        private readonly Type _delegateType;

        public DelegateReference(Delegate @delegate, bool keepReferenceAlive)
        {
            if (keepReferenceAlive || @delegate.Target == null)
            {
                _strong = @delegate;
            }
            else
            {
                _weakTarget = new WeakReference(@delegate.Target);
                _method = @delegate.Method;
                _delegateType = @delegate.GetType();
            }
        }

        /// <summary>委托本身；目标已被回收时为 null。</summary>
        public Delegate Target
        {
            get
            {
                if (_strong != null) return _strong;
                var target = _weakTarget.Target;
                return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
            }
        }
    }
}
