/*
 * Pairs a nullable numeric id with its display name for a send status. A null StatusId means no id
 * has been assigned, and each setter raises change notification under the literal property name.
 */
namespace Model.SmsModels
{
    public class SendStatus : ModelsBase
    {
        private int? _statusId;
        private string _statusName;

        public int? StatusId
        {
            get { return _statusId; }
            set
            {
                _statusId = value;
                RaisePropertyChanged("StatusId");
            }
        }

        public string StatusName
        {
            get { return _statusName; }
            set
            {
                _statusName = value;
                RaisePropertyChanged("StatusName");
            }
        }
    }
}
