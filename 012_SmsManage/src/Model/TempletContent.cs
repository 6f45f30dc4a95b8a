/*
 * Pairs a template name with a template-content record for binding; the record getter creates an
 * empty record on first read, so neither callers nor bindings ever get null from it.
 */
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.Models.Sms;

namespace SmsManage.Model
{
    public class TempletContent : BaseViewModel
    {
        string _templetName;

        public string TempletName
        {
            get { return _templetName; }
            set
            {
                _templetName = value;
                RaisePropertyChanged("TempletName");
            }
        }

        TSTempletcontent _templetcontent;

        public TSTempletcontent TsTempletcontent
        {
            get
            {
                if (_templetcontent == null)
                {
                    // Created lazily and with no change notification; assigning null through the
                    // setter is undone on the next read, which quietly makes a fresh empty record.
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
