/*
 * A single-method contract that scheduled work implements; callers run it through Execute.
 */
using System.Runtime.ConstrainedExecution;
using System.Timers;

namespace Common.SchedulerJob
{
    public interface ISchedulerJob
    {
        /// <summary>
        /// 需要定时执行业务逻辑
        /// </summary>
        void Execute();
    }
}
