/*
 * Holds two text tips, one for a room type and one for a room. Each setter ORs a sticky IsChanged
 * flag with whether the value differs, and MarkAsDeleted sets both IsDeleted and IsChanged. Unlike
 * THThirdpay, this class has no base class, no length limits and no change notifications.
 */
using System;

namespace MELREVIO.Server.NewModel.Hotel
{
    /// <summary>
    /// Strong-typed anchor class for Table [TH_VerifiedRoom]
    /// </summary>
    [Serializable]
    public sealed class VerifyRoomTypeNum
    {
        #region Variable Declaration

        private bool _isChanged = false;
        private bool _isDeleted = false;

        private string roomTypeTip;

        private string roomTip;

        #endregion


        #region Constructors

        public VerifyRoomTypeNum()
        {
            roomTypeTip = null;
            roomTip = null;
        }

        #endregion //Constructors

        #region Persistent Properties
        public String RoomTypeTip
        {
            get
            {
                return roomTypeTip;
            }
            set
            {
                // Setting a tip back to its earlier value leaves IsChanged true, while assigning
                // null on a fresh instance keeps it false.
                _isChanged |= (roomTypeTip != value);
                roomTypeTip = value;
            }
        }
        public String RoomTip
        {
            get
            {
                return roomTip;
            }
            set
            {
                _isChanged |= (roomTip != value);
                roomTip = value;
            }
        }


        public bool IsChanged
        {
            get { return _isChanged; }
        }

        #endregion

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }
    }
}
