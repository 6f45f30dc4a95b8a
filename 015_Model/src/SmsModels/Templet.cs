/*
 * Holds a TSTemplet record beside a separate Content string. Neither setter reads or updates the
 * other, so the text and the record can differ until the caller aligns them.
 */
using MELREVIO.Server.Models.Sms;

namespace Model.SmsModels
{
    public class Templet : ModelsBase
    {
        private string _content;

        private TSTemplet _tsTemplet;

        public string Content
        {
            get { return _content; }
            set
            {
                _content = value;
                RaisePropertyChanged("Content");
            }
        }

        public TSTemplet TsTemplet
        {
            get { return _tsTemplet; }
            set
            {
                _tsTemplet = value;
                RaisePropertyChanged("TsTemplet");
            }
        }
    }
}
