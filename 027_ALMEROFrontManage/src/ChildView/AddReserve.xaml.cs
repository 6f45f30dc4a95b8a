/*
 * Code-behind for a reservation window with three modes chosen by type: 0 adds, 1 shows read-only
 * details, and any other value edits. The constructor builds AddReserveVM from the reservation and
 * type, registers a close message, sets the title, and in details mode hides save and disables the
 * table, dish and delete controls. It then queries SMS templates to decide whether the send
 * checkbox can be used. The event handlers keep the view model in step: dish totals, keep time on
 * date change, dining-mode sections, and the table control following a checkbox.
 */
using ALMERO.FrontManage.ViewModel;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.User;
using ALMERO.Services;
using ALMERO.Common;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// AddReserve.xaml 的交互逻辑
    /// </summary>
    public partial class AddReserve : MetroWindow
    {
        AddReserveVM _VM;
        public AddReserve(YUReserve reserve, int type)
        {
            this.InitializeComponent();
            _VM = new AddReserveVM(reserve, type);
            this.DataContext = _VM;
             Messenger.Default.Register<string>(this,(msg)=>
             {
                 if(msg == "CloseAddReserve")
                 {
                     this.Close();
                 }
             });
            // Only the exact values 0 and 1 have their own branch; 2 or any other number is
            // treated as an edit.
            if (type == 0)
            {
                Title = "新增预订";
            }
            else if (type == 1)//详情界面需要控制不能修改的东西
            {
                Title = "预订详情";
                btnSave.Visibility = Visibility.Collapsed;
                selecttable.IsEnabled = false;
                selectdish.IsEnabled = false;
                delete.IsEnabled = false;
            }
            else{
                Title = "修改预订";
            }
            IsOpenSms();
        }
        /// <summary>
        /// 是否开启短信
        /// </summary>
        private void IsOpenSms()
        {
            // Looks for templates with code 22, the current user's hotel and IsSend 1. The query
            // runs synchronously inside the constructor, so the window opens only after it
            // returns.
            var result = ServiceConnect.SysConnect.SearchSTemplet(new MELREVIO.Server.Models.Sms.TSTemplet
            {
                TempletCode = 22,
                HotelCode = User.GetUser().HotelCode,
                IsSend = 1
            });
            // With no matching template the checkbox is disabled and IsSendMsg is forced to false,
            // so no message is requested even if the view model defaulted to sending.
            if (result.Any())
            {
                CkSend.IsEnabled = true;
            }
            else
            {
                CkSend.IsEnabled = false;
                _VM.IsSendMsg = false;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns false and focuses the first binding with an error when the bg group reports
        /// errors; otherwise returns true.
        /// </summary>
        public bool Validation()
        {
            bool valid;
            if (bg.BindingGroup.HasValidationError)
            {
                var item = bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                // Returns true if the group flags an error but no single expression does.
                if (item != null)
                {
                    (item.Target as FrameworkElement).Focus();
                    valid = false;
                }
                else
                {
                    valid = true;
                }
            }
            else
            {
                valid = true;
            }

            return valid;
        }

        private void NumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double?> e)
        {
            // Same nullable sum as the dish window: null counts are skipped, and an empty list
            // gives 0.
            _VM.DishCount = _VM.SelectList.Sum(s => s.OrderNum).Value;
        }

        private void DateTimePicker_SelectedDateChanged(object sender, object e)
        {
            // The keep time is recomputed from the newly chosen date.
            _VM.SetKeepTime();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checking enables tbale; the matching Unchecked handler below disables it again.
            if ((sender as CheckBox).IsChecked.Value)
            {
                tbale.IsEnabled = true;
            }
        }
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!(sender as CheckBox).IsChecked.Value)
            {
                tbale.IsEnabled = false;               
            }
        }
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            Expander exp1 = sender as Expander;
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Collapsed;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander exp1 = sender as Expander;
            DataGridRow row1 = this.FindVisualParent<DataGridRow>(exp1);
            row1.DetailsVisibility = Visibility.Visible;
        }
        /// <summary>
        /// 查找该控件的指定类型的父级控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child"></param>
        /// <returns></returns>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Returns the nearest ancestor of type T, or null when the root is reached.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }
            else
            {
                return this.FindVisualParent<T>(parentObject);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mode 0 hides both sections, 1 shows the banquet table section, and 2 shows the group
            // meal section. Other values leave both visibilities as they were.
            switch (_VM.SelectDiningMode.Value)
            {
                case 0: 
                    _VM.BanquetTableVis = Visibility.Collapsed;
                    _VM.GroupMealVis = Visibility.Collapsed;
                    break;
                case 1:
                    _VM.BanquetTableVis = Visibility.Visible;
                    _VM.GroupMealVis = Visibility.Collapsed;
                    break;
                case 2:
                    _VM.BanquetTableVis = Visibility.Collapsed;
                    _VM.GroupMealVis = Visibility.Visible;
                    break;
            }
        }
    }
}
