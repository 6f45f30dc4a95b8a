/*
 * Code-behind for the OSK markup; its constructor only loads the XAML.
 */
namespace MELREVIO.Controls.CustomControls
{
    public partial class OSK
    {
        public OSK()
        {
            InitializeComponent();
        }
    }
}
