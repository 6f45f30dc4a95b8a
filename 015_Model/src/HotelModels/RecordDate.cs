/*
 * Bindable date kept as an unparsed string.
 */
namespace Model.HotelModels
{
    public class RecordDate : ModelsBase
    {

        private string _date;
        public string Date { get { return _date; } set { _date = value; RaisePropertyChanged("Date"); } }
    }
}
