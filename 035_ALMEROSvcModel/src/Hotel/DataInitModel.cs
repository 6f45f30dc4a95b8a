/*
 * Holds the parameters of a data-initialization entry: table name, hotel code, its type and
 * column, site code, and an optional integer type. It is a view model derived from BaseViewModel.
 * Each settable property stores its value and then calls RaisePropertyChanged with its own name,
 * on every assignment, including one that repeats the old value. IsChanged and IsDeleted are
 * read-only, and only MarkAsDeleted sets them; no property setter here touches IsChanged.
 */
using MELREVIO.Shared.BaseModel;
using System;
using System.ComponentModel.DataAnnotations;

namespace ALMERO.SvcModel.Hotel
{
    	[Serializable]
	public class  DataInitModel:BaseViewModel
	{
	        private bool _isChanged;
        	private bool _isDeleted;
        	private string _tablename;
        	private string _hotelcode;
        	private string _hotelcodetype;
		private string _hotelcodeClomn;
        	private string _sitecode;
		private int? _type;
        public DataInitModel()
		{
			// The constructor leaves _hotelcodeClomn and both flags at their defaults. Every field
			// already starts null or false, so these assignments change nothing observable.
			_sitecode = null;
			_hotelcode = null;
			_hotelcodetype = null;
			_tablename = null;
		        _type =null;
			        	}
		public  int? Type
		{
			get{ return _type;}
			set
			{
				_type = value;
				RaisePropertyChanged("Type");
			}
		}


		public string SiteCode
		{
		    get {return _sitecode;}
		    set
		    {
			_sitecode = value;
			RaisePropertyChanged("SiteCode");
		    }
		}

		public string HotelcodeClomn
		{
			get {return _hotelcodeClomn;}
			set
			{
				_hotelcodeClomn = value;
				RaisePropertyChanged("HotelcodeClomn");
			}
		}

		public string Hotelcode
		{
		    get {return _hotelcode;}
		    set
		    {
			_hotelcode = value;
			RaisePropertyChanged("Hotelcode");
		    }
		}

		public string Hotelcodetype
		{
		    get {return _hotelcodetype;}
		    set
		    {
			_hotelcodetype = value;
			RaisePropertyChanged("Hotelcodetype");
		    }
		}

		public string Tablename
		{
		    get {return _tablename;}
		    set
		    {
			_tablename = value;
			RaisePropertyChanged("Tablename");
		    }
		}


        /// <summary>
        /// Is this entity child changed?
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// Is this entity child deleted?
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Method for setting the IsDeleted property to True
        /// </summary>
        public void MarkAsDeleted()
        {
            // Both flags are set together, so a deleted entry also reads as changed. Nothing here
            // clears either flag again.
            _isDeleted = true;
            _isChanged = true;
        }

	}
}
