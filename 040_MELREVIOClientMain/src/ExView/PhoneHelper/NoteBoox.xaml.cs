/*
 * Paged notebook view over a NoteBookVM. Page changes reload through the view model, and clicks
 * bubbling up from hyperlinks in the content open the link's target through the shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common.Control;
using Common.Event;
using MELREVIO.Client.Main.ExView.ViewModel;
using Telerik.Windows.Controls.GridView;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// Notebook.xaml 的交互逻辑
    /// </summary>
    public partial class Notebook : UserControl
    {
       private NoteBookVM _VM;
        public Notebook()
        {
            this.InitializeComponent();
            _VM = new NoteBookVM();
            this.DataContext = _VM;
        }

        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            _VM.Refush(e.CurrentPageIndex);
        }


        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // The handler receives clicks from any child, so it acts only on those that started on
            // a Hyperlink.
            if (e.OriginalSource is Hyperlink)
            {
                try
                {
                    System.Diagnostics.Process.Start((e.OriginalSource as Hyperlink).NavigateUri.ToString());
                }
                catch (Exception)
                {
                    // Any failure ends here with a prompt to enter a valid address, including a
                    // hyperlink with no NavigateUri.
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请输入正确的网址！" });
                }
            }
        }

    }
}
