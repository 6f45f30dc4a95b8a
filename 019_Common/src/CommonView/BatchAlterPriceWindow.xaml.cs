/*
 * Hosts BatchAlterPriceVM in a RadWindow. Each constructor builds the view model with matching
 * arguments, makes it the data context and subscribes to the close message. When the view model
 * sends that message, the window restores unconfirmed prices, sets isCancel from eventname and
 * closes; callers then read isCancel and _VM.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using MELREVIO.Server.NewModel.Hotel;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;


namespace Common.CommonView
{
    /// <summary>
    /// BatchAlterPriceWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BatchAlterPriceWindow : RadWindow
    {
        public BatchAlterPriceVM _VM;
        /// <summary>
        /// Becomes true only after the cancel command; closing any other way leaves it false.
        /// </summary>
        public bool isCancel = false;
        private bool isSame;
        public BatchAlterPriceWindow(DateTime? bt, DateTime? et, string guestsource, string code, string roomtypecode, string standcode, int checkintype, ObservableCollection<DateModel> list, int day, bool isSameRoomType, string roompricecode = null)
        {
            InitializeComponent();
            _VM = new BatchAlterPriceVM(bt, et, guestsource, code, roomtypecode, standcode, checkintype, list, day, isSameRoomType, roompricecode);
            this.DataContext = _VM;
            this.isSame = isSameRoomType;
            CloseWindow();
        }

        /// <summary>
        /// Closing by the window frame restores the prices too; CloseWindow has the same restore logic.
        /// </summary>
        private void BatchAlterPriceWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            if (_VM.flag != 1)  //判断是否点击确定按钮 否则还原
            {
                _VM.ResetDataToOri();
            }
        }

        public BatchAlterPriceWindow(ObservableCollection<DateModel> list, bool isSameRoomType)
        {
            InitializeComponent();
            _VM = new BatchAlterPriceVM(list, isSameRoomType);
            this.DataContext = _VM;
            this.isSame = isSameRoomType;
            CloseWindow();
        }

        public BatchAlterPriceWindow(ObservableCollection<DateModel> list, bool isSameRoomType, int upgrade)
        {
            InitializeComponent();
            _VM = new BatchAlterPriceVM(list, isSameRoomType, upgrade);
            this.DataContext = _VM;
            this.isSame = isSameRoomType;
            CloseWindow();
        }

        private void CloseWindow() //MvvmLight消息模式接收信息
        {
            // Every string sent through the default messenger reaches this handler, so every open
            // instance of this window closes on the close text.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseBitchAlterPriceWindow")
                {
                    if (_VM.flag != 1)  //判断是否点击确定按钮 否则还原
                    {
                        _VM.ResetDataToOri();
                    }
                    // Values of eventname other than the two command names leave isCancel
                    // unchanged.
                    if (_VM.eventname == "Sure")
                    {
                        this.isCancel = false;
                    }
                    else if (_VM.eventname == "CanCle")
                    {
                        this.isCancel = true;
                    }
                    this.Close();
                }
            });
            // Unregistering on close stops a closed window from handling later messages.
            this.Closed += (s, e) => Messenger.Default.Unregister<string>(this);
        }

        /// <summary>
        /// Each value change re-applies the view model's Price to every editable row through
        /// SetTheSamePrice, which does nothing while Price is null.
        /// </summary>
        private void RadNumericUpDown_ValueChanged(object sender, RadRangeBaseValueChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NewValue.ToString()))
            {
                _VM.SetTheSamePrice();
            }
        }

        /// <summary>
        /// 恢复按钮是否可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // btn_recover is enabled only when the dialog edits the same room type.
            if (isSame == true)
            {
                btn_recover.IsEnabled = true;
            }
            else
            {
                btn_recover.IsEnabled = false;
            }
        }

    }
}
