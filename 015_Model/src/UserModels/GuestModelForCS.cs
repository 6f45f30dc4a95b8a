/*
 * Wraps a TUGuest with an integer Flag and a StorageTime count. The constructor starts Guest as a
 * new TUGuest and both integers at 0. Only StorageTime raises PropertyChanged, so assigning Guest
 * or Flag won't refresh a bound view.
 */
using MELREVIO.Server.Models.User ;

namespace Model.UserModels
{
    public class GuestModelForCS : ModelsBase 
    {
        private TUGuest _guest;
        private int _flag;
        private int _storageTime;
        public GuestModelForCS()
        {
            _storageTime = 0;
            this._flag = 0;
            this._guest = new TUGuest();
        }
        #region 属性
        public TUGuest Guest
        {
            get { return this._guest; }
            set { _guest = value; }
        }
        public int Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        public int StorageTime
        {
            get { return _storageTime; }
            set
            {
                _storageTime = value;
                RaisePropertyChanged("StorageTime");
            }
        }
        #endregion
    }
}
