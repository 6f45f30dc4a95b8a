/*
 * Holds a hotel code and a code type as two nullable strings. Each setter stores the value without
 * any check, then passes the property name to RaisePropertyChanged from BaseViewModel.
 */
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.Server.Models.Hotel
{
    public class Inint : BaseViewModel
    {

        #region Private Variables
        private string _Hotelcode;
        private string _Hotelcodetype;
        #endregion //Private Variables

        #region Constructors
        /// <summary>
        /// Both fields start as null, the same as their default, so a new instance has no code
        /// until a setter runs.
        /// </summary>
        public Inint()
        {
            _Hotelcode = null;
            _Hotelcodetype = null;
        }
        #endregion //Constructors

        #region Public Properties
        public string Hotelcode
        {
            get { return _Hotelcode; }
            set
            {
                _Hotelcode = value;
                RaisePropertyChanged("Hotelcode");
            }
        }
        public string Hotelcodetype
        {
            get { return _Hotelcodetype; }
            set
            {
                _Hotelcodetype= value;
                RaisePropertyChanged("Hotelcodetype");
            }
        }

        #endregion //Public Properties

    }
}
