// Stand-in for Prism 4's Microsoft.Practices.Prism.ViewModel, written from this project's callers (four
// files import the namespace): the INotifyPropertyChanged base that Prism 4 kept there.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>用 () => Property 的形式给出属性名。</summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression;
            if (member == null) throw new ArgumentException("表达式必须是属性访问，如 () => Name", "propertyExpression");
            RaisePropertyChanged(member.Member.Name);
        }
    }
}
