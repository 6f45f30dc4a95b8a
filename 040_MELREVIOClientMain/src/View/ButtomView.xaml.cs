/*
 * Code-behind that only loads this control's XAML-defined layout when it is constructed.
 */
using System.Windows.Controls;


namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// ButtomView.xaml 的交互逻辑
    /// </summary>
    public partial class ButtomView : UserControl
    {
        public ButtomView()
        {
            InitializeComponent();
        
        }
    }
}
