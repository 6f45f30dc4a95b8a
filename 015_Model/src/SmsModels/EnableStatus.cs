/*
 * Pairs a nullable numeric id with its display name for an enable state. A null EnableId means no
 * id has been assigned, and each setter raises change notification under the literal property
 * name.
 */
namespace Model.SmsModels
{
    public class EnableStatus : ModelsBase
    {
        private int? _enableId;
        private string _enableName;

        public int? EnableId
        {
            get { return _enableId; }
            set
            {
                _enableId = value;
                RaisePropertyChanged("EnableId");
            }
        }

        public string EnableName
        {
            get { return _enableName; }
            set
            {
                _enableName = value;
                RaisePropertyChanged("EnableName");
            }
        }
    }
}
