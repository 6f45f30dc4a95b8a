/*
 * Builds coupon-selection windows through factory methods. Each one pairs the same window class
 * with one of three view models, chosen by DialogType. The constructor is private, so callers must
 * go through CreateDialog. The enumerable overload copies its input to an array and forwards it to
 * the params overload. The window closes itself when a "CLOSE" string message is broadcast over
 * the default messenger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.ViewModel;
using MahApps.Metro.Controls;

namespace MELREVIO.CommonWindows.View
{
    /*
     * 选择消费券对话框
     */
    public partial class SelectCouponsDialog
    {
        public enum DialogType
        {
            SingleGeneral,
            MultiGeneral,
            MultiToggle
        }

        /// <summary>
        /// With no access modifier this constructor is private. It registers without a token, so
        /// any plain string "CLOSE" sent through Messenger.Default closes every open instance at
        /// once.
        /// </summary>
        SelectCouponsDialog()
        {
          InitializeComponent();
          Messenger.Default.Register<string>(this, e =>
          {
              if (e == "CLOSE")
              {
                  this.Close();
              }
          });
        }

        public SelectCouponsDialogViewModel ViewModel
        {
            get { return (SelectCouponsDialogViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        /// <summary>
        /// Backs ViewModel and defaults to null; the factory sets it in the object initializer
        /// right after construction.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ViewModelProperty = System.Windows.DependencyProperty.Register("ViewModel", typeof(SelectCouponsDialogViewModel), typeof(SelectCouponsDialog), new System.Windows.PropertyMetadata(null));
        
        public static SelectCouponsDialog CreateDialog(DialogType type, string hotelCode, params CoupnonsSelectionModel[] coupnons)
        {
            switch (type)
            {
                case DialogType.SingleGeneral: 
                    // In single mode only the first coupon, picked by FirstOrDefault through
                    // Value, reaches the view model. For an empty array FirstOrDefault yields
                    // null.
                    return new SelectCouponsDialog
                    {
                        ViewModel = new SelectCouponsDialogSingleGeneralViewModel(hotelCode,coupnons.Value(x=>x.FirstOrDefault())),
                    };
                case DialogType.MultiGeneral:
                    return new SelectCouponsDialog
                    {
                        ViewModel = new SelectCouponsDialogMultiGeneralViewModel(hotelCode,coupnons),
                    };
                case DialogType.MultiToggle:
                    return new SelectCouponsDialog()
                    {
                        ViewModel = new SelectCouponsDialogMultiToggleViewModel(hotelCode,coupnons)
                    };
                default:
                    // Reached for values outside the three members, e.g. a cast (DialogType)3.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static SelectCouponsDialog CreateDialog(DialogType type, string hotelCode, IEnumerable<CoupnonsSelectionModel> coupnons)
        {
            // ToArray copies the sequence once, so later changes to the source do not reach the
            // view model's array.
            return CreateDialog(type, hotelCode, coupnons.ToArray());
        }


    }
}
