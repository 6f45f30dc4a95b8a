/*
 * Dialog for a group dinner, backed by AddGroupDinnerVM built from the dinner and type passed in.
 * It closes on Cancel or when the string "CloseAddGroupDinner" is sent, and it exposes no result
 * flag.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;


namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// AddGroupDinner.xaml 的交互逻辑
    /// </summary>
    public partial class AddGroupDinner : MetroWindow
    {
        AddGroupDinnerVM _VM;

        public AddGroupDinner(YDGroupDinner dinner, int type)
        {
            InitializeComponent();

            _VM = new AddGroupDinnerVM(dinner, type);
            this.DataContext = _VM;


            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "CloseAddGroupDinner")
                {
                    this.Close();
                }
            });
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
