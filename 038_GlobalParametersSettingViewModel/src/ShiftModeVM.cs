/*
 * Maps one THSysConstant's FirstValue onto one of three shift-mode codes listed in TimeModeList:
 * "1", "2" or "3". The constructor picks the code from FirstValue. The SelectedTimeMode setter
 * writes the chosen code back into the same entity, and it shows the time section only for "1".
 */
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using System.Windows;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 班次模式
    /// </summary>
    public class ShiftModeVM : BaseViewModel
    {

        private string _SelectedTimeMode;
        /// <summary>
        /// 界面显示时间段类型
        /// </summary>
        private Visibility _FixedTimeVisibility = Visibility.Collapsed;

        /// <summary>
        /// 班次模式列表
        /// </summary>

        private ObservableCollection<string> _TimeModeList = new ObservableCollection<string>() { "1", "2", "3" };
        private THSysConstant _thSysConstant;

        public ShiftModeVM(THSysConstant thSys)
        {
            // Set before a mode is selected, because the SelectedTimeMode setter writes to
            // ThSysConstant.FirstValue.
            this.ThSysConstant = thSys;
            if (thSys.FirstValue == "1")
            {
                this.FixedTimeVisibility = Visibility.Visible;
                this.SelectedTimeMode = TimeModeList.First(x => x == "1");
            }
            else if (thSys.FirstValue == "2")
            {
                this.FixedTimeVisibility = Visibility.Collapsed;
                this.SelectedTimeMode = TimeModeList.First(x => x == "2");
            }
            else
            {
                // Any other FirstValue, such as null, "" or "4", selects "3". The setter then
                // rewrites FirstValue to "3", so merely building this view model changes such an
                // entity.
                this.FixedTimeVisibility = Visibility.Collapsed;
                this.SelectedTimeMode = TimeModeList.First(x => x == "3");
            }

        }

        /// <summary>
        /// 界面显示时间段类型
        /// </summary>
        public Visibility FixedTimeVisibility
        {
            get { return _FixedTimeVisibility; }
            set
            {
                _FixedTimeVisibility = value;
                RaisePropertyChanged("FixedTimeVisibility");
            }
        }

        /// <summary>
        /// 班次模式
        /// </summary>
        public ObservableCollection<string> TimeModeList
        {
            get { return _TimeModeList; }
            set
            {
                _TimeModeList = value;
                RaisePropertyChanged("TimeModeList");
            }
        }

        /// <summary>
        /// 选择的班次模式
        /// </summary>
        public string SelectedTimeMode
        {
            get { return _SelectedTimeMode; }
            set
            {
                _SelectedTimeMode = value;
                RaisePropertyChanged("SelectedTimeMode");
                // Anything but "1" or "2", including null, counts as "3": FirstValue gets "3" and
                // the time section is hidden.
                if (_SelectedTimeMode == "1")
                {
                    FixedTimeVisibility = Visibility.Visible;
                    ThSysConstant.FirstValue = "1";
                }
                else if (_SelectedTimeMode == "2")
                {
                    FixedTimeVisibility = Visibility.Collapsed;
                    ThSysConstant.FirstValue = "2";
                }
                else
                {
                    FixedTimeVisibility = Visibility.Collapsed;
                    ThSysConstant.FirstValue = "3";
                }
            }
        }

        /// <summary>
        /// Sysconstant的实体类
        /// </summary>
        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                // Replacing the entity does not re-read its FirstValue, so SelectedTimeMode keeps
                // the code picked for the previous one.
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }
    }
}
