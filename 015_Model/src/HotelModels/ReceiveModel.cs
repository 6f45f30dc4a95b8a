/*
 * Bindable pair of Name and Usid strings; each setter raises change notification.
 */
namespace Model.HotelModels
{
    public class ReceiveModel : ModelsBase
    {

        private string _name;
        public string Name { get { return _name; } set { _name = value; RaisePropertyChanged("Name"); } }


        private string _usid;
        public string Usid { get { return _usid; } set { _usid = value; RaisePropertyChanged("Usid"); } }
    }
}
