/*
 * Wraps a TSQueue record together with a separate TemName string, and each setter raises change
 * notification. The name is never read from or written into the TSQueue object, so the two can
 * disagree.
 */
using MELREVIO.Server.Models.Sms;

namespace Model.SmsModels
{
    public class SQueue : ModelsBase
    {

        private string _temName;

        private TSQueue _tsQueue;

        public string TemName
        {
            get { return _temName; }
            set
            {
                _temName = value;
                RaisePropertyChanged("TemName");
            }
        }

        public TSQueue TsQueue
        {
            get { return _tsQueue; }
            set
            {
                _tsQueue = value;
                RaisePropertyChanged("TsQueue");
            }
        }

    }
}
