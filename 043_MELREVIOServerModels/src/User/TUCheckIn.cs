/*
 * Groups the objects that make up one check-in into a single bindable view model: an order, a
 * primary guest, a room, a list of co-resident guests and a list of account-detail entries. Each
 * setter first ORs into a private _isChanged flag whether the new value differs from the old one
 * by the != operator. It then stores the value and calls RaisePropertyChanged with the property
 * name.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Server.Models.User
{
    [Serializable()]
    public class TUCheckIn : BaseViewModel
    {
        /// <summary>
        /// _isChanged only ever turns on. The |= keeps it true once any setter has seen a different
        /// value, and nothing in this class clears it.
        /// </summary>
        private bool _isChanged, _isDeleted;

        /// <summary>
        /// Only the three single-object fields are nulled. The two lists keep their default of
        /// null, so a caller must assign a list before adding items to Tutogethers or
        /// ThLiveOrderPriceList.
        /// </summary>
        public TUCheckIn()
        {
            this._tuOrderField = null;
            this._tuGestField = null;
            this._trRoomField = null;
        }



        #region Factory Methods


        #endregion //Factory Methods

        #region Parent Properties
      
        #endregion //Parent Properties

        #region Child Properties

        private TUOrder _tuOrderField;
        public TUOrder TuOrder
        {
            get
            {
                return this._tuOrderField;
            }
            set
            {
                this._isChanged |= (this._tuOrderField != value);
                this._tuOrderField = value;
                this.RaisePropertyChanged("TuOrder");
            }
        }

        private TUGuest _tuGestField;
        public TUGuest TuGest
        {
            get
            {
                return this._tuGestField;
            }
            set
            {
                this._isChanged |= (this._tuGestField != value);
                this._tuGestField = value;
                this.RaisePropertyChanged("TuGest");
            }
        }
        private TRRoom _trRoomField;
        public TRRoom TrRoom
        {
            get
            {
                return this._trRoomField;
            }
            set
            {
                this._isChanged |= (this._trRoomField != value);
                this._trRoomField = value;
                this.RaisePropertyChanged("TrRoom");
            }
        }

        private List<TUGuest> _Tutogethers;
        /// <summary>
        /// 开房时同住人集合
        /// </summary>
        public List<TUGuest> Tutogethers
        {
            get { return _Tutogethers; }
            set
            {
                // List<T> does not overload !=, so this compares references. Assigning a different
                // list with the same items counts as a change. Adding to or removing from the
                // current list neither sets the flag nor raises the notification.
                this._isChanged |= (this._Tutogethers != value);
                this._Tutogethers = value;
                this.RaisePropertyChanged("Tutogethers");
            }
        }

        private List<THLiveOrderPrice> _thLiveOrderPriceList;
        /// <summary>
        /// 账务明细
        /// </summary>
        public List<THLiveOrderPrice> ThLiveOrderPriceList
        {
            get { return _thLiveOrderPriceList; }
            set
            {
                this._isChanged |= (this._thLiveOrderPriceList != value);
                this._thLiveOrderPriceList = value;
                this.RaisePropertyChanged("ThLiveOrderPriceList");
            }
        }
        #endregion //Child Properties
    }
}
