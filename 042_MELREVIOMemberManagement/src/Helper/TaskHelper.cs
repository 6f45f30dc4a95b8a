/*
 * Declares an internal FireAndForget extension method on Task.
 */
using System.Threading.Tasks;

namespace MELREVIO.MemberManagement.Helper
{
    internal static class TaskHelper
{
        internal static void FireAndForget(this Task task)
{
        }
        }
    }
