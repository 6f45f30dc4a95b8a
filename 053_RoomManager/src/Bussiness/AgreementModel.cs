/*
 * Holds a numeric code and a title, and raises a change notification through ModelsBase whenever
 * either is assigned, so bound views refresh.
 */
using Model;

namespace RoomManager.Bussiness
{
    public class AgreementModel:ModelsBase
    {
        private int _code;

        public int _Code
        {
            get { return _code; }
            set { _code = value;
            RaisePropertyChanged("_Code");
            }
        }
        private string _title;

        public string _Title
        {
            get { return _title; }
            set { _title = value;
            RaisePropertyChanged("_Title");
            }
        }

    }
}
