/*
 * Parameter settings view: the constructor binds a new ParamsSettingVM as DataContext. The save
 * button only raises the ShowMessage delegate with a success text and never calls the view model.
 */
using System.Windows;
using System.Windows.Controls;
using Common.TelephoneFee.ViewModel;
using Common.Event;
using static Common.Event.CustomShowMessage;

namespace Common.TelephoneFee.View
{
    public partial class ParamsSetting : UserControl
    {
        private ParamsSettingVM _vm;
        public ParamsSetting()
        {
            InitializeComponent();
            _vm = new ParamsSettingVM();
            this.DataContext = _vm;
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            ShowMessage.Invoke(null, new EventHandlerArgs
            {
                Message = "保存成功！"
            });
        }
    }
}
