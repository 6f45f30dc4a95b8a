/*
 * Holds a customer selection (type, code, name), a room standard (code, name) and a list of
 * untyped Hashtable rows as bindable properties. Every setter only stores the value and raises a
 * property-change notice under a literal name, with no length check or dirty flag.
 */
using System.Collections;

using System.Collections.Generic;




using System.ServiceModel;

using System.ServiceModel.Web;



using MELREVIO.Shared.BaseModel;



namespace MELREVIO.Server.Models.User
{
    public class SelectReserveRoom : BaseViewModel
    {

        #region Default Constructor和属性定义
        /// <summary>
        /// _customerType is not assigned here and keeps its default null, so every field is null
        /// after construction.
        /// </summary>
        public SelectReserveRoom()
        {
            _customerCode = null;

            _customerCode = null;

            _custormerName = null;

            _standardCode = null;

            _standardName = null;

            _standRoomlist = null;
        }
        /// <summary>
        /// Model property
        /// </summary>
        public string CustomerType
        {
            get
            {
                return _customerType;
            }
            // The setter stores any string, including null or empty, and always raises the notice,
            // even when the value is unchanged.
            set
            {
                _customerType = value;
                RaisePropertyChanged("CustomerType");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string CustomerCode
        {
            get { return _customerCode; }
            set
            {
                _customerCode = value;

                RaisePropertyChanged("CustomerCode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string CustormerName
        {
            get { return _custormerName; }
            set
            {
                _custormerName = value;

                RaisePropertyChanged("CustormerName");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string StandardCode
        {
            get { return _standardCode; }
            set
            {
                _standardCode = value;

                RaisePropertyChanged("StandardCode");
            }
        }

        /// <summary>
        /// Model property
        /// </summary>
        public string StandardName
        {
            get { return _standardName; }
            set
            {
                _standardName = value;

                RaisePropertyChanged("StandardName");
            }
        }
        public List<Hashtable> StandRoomlist
        {
            // The list starts null and is never lazily created, so callers must check for null
            // before iterating. Each row is a Hashtable whose keys and values are typed as object.
            get { return _standRoomlist; }
            set
            {
                // The notice fires only when the list reference is replaced. Adding rows or
                // editing a Hashtable in place raises nothing.
                _standRoomlist = value;

                RaisePropertyChanged("StandRoomlist");
            }
        }




        private string _customerType;
        private string _customerCode;

        private string _custormerName;

        private string _standardCode;

        private string _standardName;

        private List<Hashtable> _standRoomlist;

        #endregion


    }
}
