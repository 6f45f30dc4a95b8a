/*
 * Holds one preferential-way option: a short Id and a Name of at most 32 characters. A private
 * flag records whether either setter changed a value.
 */
using System;

namespace ALMERO.SysConfig.ViewModel
{
    public class PreferentialWayModel
    {
        /// <summary>
        /// A fresh instance has Id 0, the same Id as the "无优惠" option.
        /// </summary>
        public PreferentialWayModel()
        {
            _id = (short)0;
            _name = null;
        }


        #region 字段

        public short _id;
        public string _name;
        private bool _isChanged;

        #endregion

        #region Public 属性



        /// <summary>
        /// Id
        /// </summary>
        public short Id
        {
            get { return _id; }
            set
            {
                // The |= keeps the flag set once any change happens. Assigning the same value
                // later does not clear it.
                _isChanged |= _id != value;
                _id = value;
            }
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null is allowed. A 33-character name throws before anything is stored.
                if (value != null && value.Length > 32)
                    throw new ArgumentOutOfRangeException("Invalid value for Name", value.ToString(), value);
                _isChanged |= _name != value;
                _name = value;
            }
        }
        #endregion

    }
}
