/*
 * Bit-flag view-model lifecycle states. Saving (22) and Saved (50) are bit combinations, so both
 * contain Initialized and bit 16.
 */
using System;
using GalaSoft.MvvmLight;
using System.Runtime.CompilerServices;
using log4net;
using System.Windows;

namespace Common.ViewModelBase
{
    [Flags]
    public enum ViewModelStatus
    {
        None = 0,
        Initializing = 1,
        Initialized = 2,
        Loading = 4,
        Loaded = 8,
        Saving = 2 + 4 + 16,
        Saved = 2 + 16 + 32
    }
}
