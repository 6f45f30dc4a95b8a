/*
 * Runs one caller-supplied action on a BackgroundWorker thread, then runs a second action when the
 * worker completes, logging any exception from the first action before the completion action runs.
 */
using System;
using System.ComponentModel;
using log4net;

namespace Common
{
    public class AsyncLoadData
    {
        private ILog log = LogManager.GetLogger(typeof(AsyncLoadData));
        private Action _doing;
        private Action _done;

        /// <summary>
        /// 数据加载
        /// </summary>
        /// <param name="doing">执行事件</param>
        /// <param name="done">加载完成事件</param>
        public void LoadData(Action doing, Action done)
        {
            // The actions are stored in fields so the handlers can reach them, and each call
            // overwrites the previous pair.
            _doing = doing;
            _done = done;
            var backWork = new BackgroundWorker();
            backWork.DoWork += backWork_DoWork;
            backWork.RunWorkerCompleted += backWork_RunWorkerCompleted;
            backWork.RunWorkerAsync();
        }

        void backWork_DoWork(object sender, DoWorkEventArgs e)
        {
            _doing();
        }

        void backWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Exception ex = e.Error;
                log.Error(ex.Message, ex);
            }
            _done();
        }
    }
}
