/*
 * Declares an internal class with no state and a constructor that does nothing.
 */
using LockType;


namespace LockType.LockBt
{
    class LockBt
    {
        public LockBt()
        {
            ;
        }
    }
}
