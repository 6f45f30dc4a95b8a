// Stand-in for the Blend SDK's System.Windows.Interactivity, written from this project's callers:
// Behavior<T> subclasses (ValidationExceptionBehavior, TxtValueBahavior) override OnAttached/OnDetaching
// and use AssociatedObject; TriggerAction<T> subclasses (CloseHamburgerMenuItemAction) register
// dependency properties and override Invoke(object). Attach/Detach set AssociatedObject (and call
// OnAttached/OnDetaching). No XAML here attaches them (Interaction.Behaviors/Triggers are not used).
using System;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Adds behaviour to the element it is attached to.
    /// </summary>
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        /// <summary>The element this behaviour is attached to; null while detached.</summary>
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("Behavior 已附加到另一个对象。");
            }
            var element = dependencyObject as T;
            if (dependencyObject != null && element == null)
            {
                throw new InvalidOperationException("Behavior 只能附加到 " + typeof(T).Name + "。");
            }
            AssociatedObject = element;
            OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObject == null)
            {
                return;
            }
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    /// <summary>
    /// An action run by a trigger, on the element it is attached to.
    /// </summary>
    public abstract class TriggerAction<T> : DependencyObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            var element = dependencyObject as T;
            if (dependencyObject != null && element == null)
            {
                throw new InvalidOperationException("TriggerAction 只能附加到 " + typeof(T).Name + "。");
            }
            AssociatedObject = element;
        }

        public void Detach()
        {
            AssociatedObject = null;
        }

        /// <summary>Runs the action; parameter is what the trigger passes.</summary>
        protected abstract void Invoke(object parameter);
    }
}
