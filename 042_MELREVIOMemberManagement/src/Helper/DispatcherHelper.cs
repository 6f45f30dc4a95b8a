/*
 * Adds an Invoke extension on Dispatcher that runs an Action by forwarding it to
 * Dispatcher.Invoke, which waits for it to finish.
 */
using System.Windows.Threading;
using System.Windows;

namespace MELREVIO.MemberManagement.Helper
{
    internal static class DispatcherHelper
    {
        internal static void Invoke(this Dispatcher dispatcher, System.Action callback)
        {
            dispatcher.Invoke(callback);
        }
    }
}
