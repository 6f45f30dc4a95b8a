/*
 * One rule option held in TimeModelVm.TimeModeList. It raises no change notification, so edits to
 * its properties do not refresh bindings by themselves.
 */
using System;
using System.Windows;

namespace GlobalParametersSetting.ViewModel
{
    public class TimeSelectModel
    {
        /// <summary>
        /// 系统常量类型
        /// </summary>
        public string TypeCode { get; set; }
        /// <summary>
        /// 系统常量类型名称
        /// </summary>
        public string TypeName { get; set; }
        public Visibility Vis { get; set; }
        public string CurHour { get; set; }
        public string CurMin { get; set; }
    }
}
