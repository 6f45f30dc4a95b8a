/*
 * Builds gift-selection windows through factory methods. Each one pairs the same window class with
 * a single-choice or multi-choice view model, chosen by DialogType. The constructor is private, so
 * creation goes through CreateDialog. The enumerable overload forwards with a null hotel code. A
 * broadcast "CLOSE" string message closes the window.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Marketing;
using MELREVIO.CommonWindows.ViewModel;
using MahApps.Metro.Controls;
using System.Collections.Generic;
namespace MELREVIO.CommonWindows.View
{
    public partial class SelectGiftsDialog
    {
        public enum DialogType
        {
            SingleGeneral,
            MultiGeneral
        }

        /// <summary>
        /// A plain string "CLOSE" sent through Messenger.Default without a token reaches every
        /// window registered this way, not just this one.
        /// </summary>
        SelectGiftsDialog()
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

        public SelectGiftsDialogViewModel ViewModel
        {
            get { return (SelectGiftsDialogViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        /// <summary>
        /// Defaults to null until the factory sets it.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ViewModelProperty = System.Windows.DependencyProperty.Register("ViewModel", typeof(SelectGiftsDialogViewModel), typeof(SelectGiftsDialog), new System.Windows.PropertyMetadata(null));
        
        public static SelectGiftsDialog CreateDialog(DialogType type, IEnumerable<YMStockGift> selectedGifts)
        {
            // hotelCode is passed as null here. ToArray copies the gifts, and a null sequence
            // makes ToArray throw ArgumentNullException.
            return CreateDialog(type, null, selectedGifts.ToArray());
        }
        public static SelectGiftsDialog CreateDialog(DialogType type, string hotelCode, params YMStockGift[] selectedGifts)
        {
            switch (type)
            {
                case DialogType.SingleGeneral: 
                    // Only the first gift, picked by FirstOrDefault through Value, reaches the
                    // single-choice view model; an empty array gives null.
                    return new SelectGiftsDialog
                    {
                        ViewModel = new SelectGiftsDialogSingleGeneralViewModel(hotelCode,selectedGifts.Value(x=>x.FirstOrDefault())),
                    };
                case DialogType.MultiGeneral:
                    return new SelectGiftsDialog
                    {
                        ViewModel = new SelectGiftsDialogMultiGeneralViewModel(hotelCode,selectedGifts),
                    };
                default:
                    // Thrown for values outside the two members, e.g. (DialogType)2.
                    throw new InvalidEnumArgumentException("type无效");
            }
        }


    }
}
