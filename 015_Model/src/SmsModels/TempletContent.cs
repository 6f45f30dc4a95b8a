/*
 * Pairs a TempletName string with a TSTempletcontent record whose getter creates an empty record
 * on first read, so readers never get null. Assigning null and then reading yields a fresh empty
 * record, and that creation raises no change notification.
 */
using MELREVIO.Server.Models.Sms;

namespace Model.SmsModels
{
    public class TempletContent : ModelsBase
    {
        private string _templetName;

        private TSTempletcontent _templetcontent;

        public string TempletName
        {
            get { return _templetName; }
            set
            {
                _templetName = value;
                RaisePropertyChanged("TempletName");
            }
        }

        public TSTempletcontent TsTempletcontent
        {
            get
            {
                if (_templetcontent == null)
                {
                    _templetcontent = new TSTempletcontent();
                }
                return _templetcontent;
            }
            set
            {
                _templetcontent = value;
                RaisePropertyChanged("TsTempletcontent");
            }
        }
    }
}
