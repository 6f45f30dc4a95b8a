/*
 * Runs the configured jobs forever, starting each Execute on a new thread and then sleeping
 * SleepInterval milliseconds before the next job, so the delay staggers single jobs rather than
 * whole rounds. Start leaves its loop only by an exception, blocking its caller; job exceptions
 * are logged through log4net and never stop the loop.
 */
using System;
using System.Threading;
using log4net;

namespace Common.SchedulerJob
{
    public class Scheduler
    {
     
        private SchedulerConfiguration configuration;

        public Scheduler(SchedulerConfiguration config)
        {
            configuration = config;
        }




        public void Start()
        {

            while (true)
            {
                foreach (ISchedulerJob job in configuration.Jobs)
                {
                    // The foreach variable is fresh per iteration, so each thread runs the job it
                    // was created for.
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                            job.Execute();
                        }
                        catch (Exception e)
                        {
                           
                            LogManager.GetLogger(typeof(Scheduler)).Error(e.Message, e);
                        }
                    });
                    thread.Start();
                    Thread.Sleep(configuration.SleepInterval);
                }
            }
        }
    }
}
