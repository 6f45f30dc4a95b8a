/*
 * A bindable menu entry that carries a name, an id and a visibility. Each setter raises a property
 * change through the inherited RaisePropertyChanged on every set, even when the value is the same.
 */
using MELREVIO.Shared.BaseModel;
using System.Windows;

namespace MELREVIO.Controls.CustomControls
{
    /// <summary>
    /// 自定义菜单子项
    /// </summary>
    public class CustomedMenuItem : BaseViewModel
    {
        public CustomedMenuItem()
        { }
        #region 属性注入

        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged("Name"); }
        }

        private string _Id;
        /// <summary>
        /// 编码
        /// </summary>
        public string Id
        {
            get { return _Id; }
            set { _Id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 可视
        /// </summary>
        private Visibility _Visibility = Visibility.Collapsed;

        /// <summary>
        /// Entries start Collapsed until Visibility is set.
        /// </summary>
        public Visibility Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; RaisePropertyChanged("Visibility"); }
        }

        #endregion
    }
}
