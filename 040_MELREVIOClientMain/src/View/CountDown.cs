/*
 * Holds a seconds counter that raises a change notification on every write and drops by one per
 * ProcessCountDown call, which reports false once the count has reached zero.
 */
using Common.ViewModelBase;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Client.Main.View
{
    //倒计时对象
    public class CountDown : BaseViewModel
    {
        private int _TotalSeconds;//总秒数
        public int TotalSeconds
        {
            get { return _TotalSeconds; }
            set { _TotalSeconds = value; RaisePropertyChanged("TotalSeconds"); }
        }

        //构造函数
        public CountDown(int seconds)
        {
            this.TotalSeconds = seconds;
        }

        //内部方法
        internal Boolean ProcessCountDown()
        {

            // At zero the count is left unchanged, so every later call keeps returning false.
            if (this.TotalSeconds == 0)
                return false;

            this.TotalSeconds--;
            return true;
        }

        internal int GetSeconds()
        {
            return _TotalSeconds;
        }


    }
}
