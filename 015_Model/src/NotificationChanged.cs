// 补写：首次提交缺少此类（Model.NotificationChanged），按调用方（015 Chooserq、NavigationTwoHeaderItemModel，019 Common.ViewModelBase.BaseViewModel）写出。
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Model
{
    /// <summary>
    /// 属性变更通知基类（原文件缺失，按调用方补写）：Chooserq、NavigationTwoHeaderItemModel
    /// 以及 Common.ViewModelBase.BaseViewModel（019）由此派生，
    /// 子类以属性名或 () => 属性 两种写法通知变更。
    /// </summary>
    [Serializable]
    public class NotificationChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// The attribute targets the event's backing delegate field, so binary serialization of a
        /// derived model skips the subscriber list and the views listening to it.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 按属性名通知变更
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot turn the call into a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 按属性表达式（() => Name）通知变更
        /// </summary>
        protected virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Only a member-access body passes; a constant or method-call body is not a
            // MemberExpression and throws below, and a null expression fails here on Body.
            var body = propertyExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("表达式必须是属性访问，如 () => Name", "propertyExpression");
            }
            // Routing through the string overload means a subclass that overrides it also handles
            // the expression form.
            RaisePropertyChanged(body.Member.Name);
        }
    }
}
