using System;
using System.ComponentModel;
using log4net;

namespace MELREVIO.Shared.Thread
{
    /// <summary>
    /// 异步加载数据
    /// </summary>
    public class AsyncLoadData
    {
        private ILog log = LogManager.GetLogger(typeof(AsyncLoadData));
        /// <summary>
        /// Each instance holds one pair of delegates. A second LoadData call replaces both, and an
        /// earlier worker reads the fields only when it runs.
        /// </summary>
        private Action _doing;
        private Action _done;

        /// <param name="doing">执行顺序之外的请求</param>
        /// <param name="done">执行顺序之外的回调函数</param>
        public void LoadData(Action doing, Action done)
        {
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

        /// <summary>
        /// This runs on the context LoadData was called from (the UI thread in WPF). It runs even
        /// when doing threw: that exception arrives as e.Error and is logged, not rethrown.
        /// </summary>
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
