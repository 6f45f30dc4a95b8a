/*
 * Holds hotel operating-analysis text for binding. OperatingConditionsModel owns a lazily created
 * collection of OperatingContentModel items, and each item wraps one string that raises change
 * notification when set.
 */
using System;
using System.Collections.ObjectModel;

namespace Model.HotelModels
{
    /// <summary>
    /// 酒店经营情况分析
    /// </summary>
    [Serializable]
    public class OperatingConditionsModel : ModelsBase
    {
        private ObservableCollection<OperatingContentModel> _thOperating = null;
        /// <summary>
        /// The getter creates an empty collection on first read, so callers can add items without a
        /// null check. Assigning null makes the next read quietly create a fresh, empty collection.
        /// </summary>
        public ObservableCollection<OperatingContentModel> _THOperating { get { if (_thOperating == null) { _thOperating = new ObservableCollection<OperatingContentModel>(); } return _thOperating; } set { _thOperating = value; RaisePropertyChanged("_THOperating"); } }
    }

    /// <summary>
    /// 酒店经营情况分析内容项
    /// </summary>
    [Serializable]
    public class OperatingContentModel : ModelsBase
    {
        private string content = null;
        public string _Content { get { return content; } set { content = value; RaisePropertyChanged("_Content"); } }
    }
}
