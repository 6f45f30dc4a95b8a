/*
 * Bindable menu entry with a name, an id and a Visibility that starts Collapsed, so a new item
 * stays hidden until shown.
 */
using System.Windows;

namespace Model.UserModels
{
    public class CustomedMenuItem : ModelsBase
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value;RaisePropertyChanged("Name"); }
        }
        private string _Id;
        public string Id
        {
            get { return _Id; }
            set { _Id = value; RaisePropertyChanged("Id"); }
        }
        /// <summary>
        /// The property is named after the Visibility type, and C# resolves each use by context.
        /// The initializer below still runs at construction.
        /// </summary>
        public Visibility Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; RaisePropertyChanged("Visibility"); }
        }
        private Visibility _Visibility = Visibility.Collapsed;
    }
}
