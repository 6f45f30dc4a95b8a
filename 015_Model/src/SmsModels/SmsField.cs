/*
 * Couples a TSField record with an IsCheck flag, which starts false, so a list can mark which
 * fields are chosen. The class never copies the flag into the TSField, so the selection lives only
 * in this wrapper.
 */
namespace Model.SmsModels
{
    public class SmsField : ModelsBase
    {
        private bool _isCheck;

        private MELREVIO.Server.Models.Sms.TSField _tsField;

        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                _isCheck = value;
                RaisePropertyChanged("IsCheck");
            }
        }

        public MELREVIO.Server.Models.Sms.TSField TsField
        {
            get { return _tsField; }
            set
            {
                _tsField = value;
                RaisePropertyChanged("TsField");
            }
        }
    }
}
