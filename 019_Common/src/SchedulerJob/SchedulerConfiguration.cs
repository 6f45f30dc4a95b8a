/*
 * Holds the scheduler's per-job delay and its job list; Scheduler casts each ArrayList entry to
 * ISchedulerJob, so any other object added fails there with InvalidCastException.
 */
using System.Collections;

namespace Common.SchedulerJob
{
   public class SchedulerConfiguration
    {
        private ArrayList jobs=new ArrayList();
        private int sleepInterval;
        public SchedulerConfiguration(int newSleepInterval)
        {
            sleepInterval = newSleepInterval;

        }

        public int SleepInterval
        {
            get { return sleepInterval; }
        }

        public ArrayList Jobs
        {
            get { return jobs; }
        }
    }
}
