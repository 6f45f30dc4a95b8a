
/*
 * Hosts the business settings window for one site code. The constructor builds a SetBusinessVM for
 * that code as the DataContext and registers with the MVVM Light default messenger, closing the
 * window whenever the string "SetBusinessClose" is published.
 */
namespace ALMERO.Client.Main.View
{
    using GalaSoft.MvvmLight.Messaging;
    using MahApps.Metro.Controls;
    using ALMERO.Client.Main.ViewModel;
    using MELREVIO.Shared.Utils;

    /// <summary>
    /// SetBusinessWindows.xaml 的交互逻辑
    /// </summary>
    public partial class SetBusinessWindows
    {
        public SetBusinessVM _VM { get; private set; }
       
        public SetBusinessWindows(string siteCode)
        {
            this.InitializeComponent();
            _VM = new SetBusinessVM(siteCode);
            //在代码后台中为UserControl设置其DataContext为ViewModel  
            this.DataContext = _VM;
            Messenger.Default.Register<string>(this, (c) =>
            {
                if (c == "SetBusinessClose")
                    Close();
            });
        }
    }
}
