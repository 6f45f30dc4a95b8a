/*
 * Runs a session-clearing job on a background thread through a scheduler whose period comes from
 * Constants.ClearTime. ExecuteThreadEnd aborts that thread only if ExecuteThreadStart created one.
 */
using System;
using System.Threading;
using Common;
using Common.SchedulerJob;
using log4net;

namespace MELREVIO.Client.Main.ClearSession
{
    /// <summary>
    /// 清除Web系统会话线程功能
    /// </summary>
    public class ClearSessionThread
    {
        /// <summary>
        /// 调度器线程
        /// </summary>
        private Thread _schedulerThread;
        /// <summary>
        /// 开始线程
        /// </summary>
        public void ExecuteThreadStart()
        {
            // A ClearTime of zero or less disables clearing, so no thread is stored and
            // ExecuteThreadEnd does nothing.
            if (Constants.ClearTime <= 0) return;
            // ClearTime is scaled by 1000, so a value of 30 passes 30000 to the configuration.
            var configuration = new SchedulerConfiguration(Constants.ClearTime * 1000);
            configuration.Jobs.Add(new ClearSessionSchedulerJob());
            var scheduler = new Scheduler(configuration);
            ThreadStart schedulerStart = () =>
                                             {
                                                 // Exceptions from Start are caught and logged here
                                                 // rather than escaping the thread.
                                                 try
                                                 {
                                                     scheduler.Start();
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     ILog logger = LogManager.GetLogger(typeof(ClearSessionThread));
                                                     logger.Error(ex.Message, ex);
                                                 }
                                             };

            // Storing the thread lets ExecuteThreadEnd abort it later.
            _schedulerThread = new Thread(schedulerStart);
            _schedulerThread.Start();
        }
        /// <summary>
        /// 关闭线程
        /// </summary>
        public void ExecuteThreadEnd()
        {
            if (_schedulerThread != null)
            {
                // The abort's ThreadAbortException reaches the catch above and is logged before it
                // ends the thread.
                _schedulerThread.Abort();
            }
        }
        /// <summary>
        /// 异常捕获
        /// </summary>
        private void ExecuteThreadError()
        {
        }
    }
}
