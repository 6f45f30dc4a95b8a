/*
 * Holds one warehouse's out-stock setting: id, warehouse, manager, site and hotel codes, and a
 * list of BusinessSourceModel items. Setters OR an old-versus-new inequality into _isChanged. Only
 * WarehouseName also raises a property-changed notification.
 */
using System.Collections.Generic;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;

namespace StockModels.ModelSet
{
	/// <summary>
	/// 出库权限设置
	/// </summary>
	public class OutWarehouseSettingModel : BaseViewModel
	{
        #region properties

        private bool _isChanged = false;
        private bool _isDeleted = false;
        private long? _id = null;
        private string _warehouse_code = null;
        private string _warehouse_name = null;
        private string _hotel_code = null;
        private string _manager_name = null;
        private string _siteCode = null;
        private List<BusinessSourceModel> _businessSource_list = null;

        public string SiteCode
        {
            set
            {
                _isChanged |= _siteCode != value;
                _siteCode = value;
            }
            get { return _siteCode; }
        }

        public long? Id
        {
			set 
			{
                _isChanged |= _id != value;
                _id = value;
            }
			get { return _id; }
        }

        public List<BusinessSourceModel> BusinessSourceList
        {
            set
            {
                // Lists are compared by reference. Assigning a different list with the same items
                // marks a change, while adding to or removing from the current list does not.
                _isChanged |= _businessSource_list != value;
                _businessSource_list = value;
            }
            // Never returns null. A null field is replaced on read with a new empty list without
            // touching _isChanged, so callers can add items at once.
            get { return _businessSource_list ?? (_businessSource_list = new List<BusinessSourceModel>()); }
        }
        public string WarehouseCode
        {
			set 
			{
                _isChanged |= _warehouse_code != value;
                _warehouse_code = value;
            }
			get { return _warehouse_code; }
        }
        public string ManagerName
        {
			set 
			{
                _isChanged |= _manager_name != value;
                _manager_name = value;
            }
			get { return _manager_name; }
        }
        public string WarehouseName
        {
			set 
			{
                _isChanged |= _warehouse_name != value;
                _warehouse_name = value;
                // Raised on every set, even when the name is unchanged.
                this.RaisePropertyChanged("WarehouseName");
            }
			get { return _warehouse_name; }
        }
        public string HotelCode
        {
			set 
			{
                _isChanged |= _hotel_code != value;
                _hotel_code = value;
            }
			get { return _hotel_code; }
        }
        public void  MarkAsDeleted()
        {
			_isDeleted = true;
			_isChanged = true;
        }
		#endregion
    }
}
