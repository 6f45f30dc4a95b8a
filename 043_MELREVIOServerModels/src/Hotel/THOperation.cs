/*
 * Holds a list of strings whose getter creates an empty list on first read, so callers never get
 * null, even after setting null.
 */
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;
namespace MELREVIO.Server.Models.Hotel
{
    public class THOperation : BaseViewModel
    {
        private List<string> _content;
        public List<string> Content
        {
            get { return _content ?? (_content= new List<string>()); }
            set
            {
                _content = value;
                RaisePropertyChanged("Content");
            }
        }
    }
}
