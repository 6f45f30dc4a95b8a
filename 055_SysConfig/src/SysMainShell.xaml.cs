/*
 * Code-behind for a WPF user control that loads its XAML markup.
 */
using System.Windows.Controls;

namespace SysConfig {
	/// <summary>
	/// SysMainShell.xaml 的交互逻辑
	/// </summary>
	public partial class SysMainShell : UserControl {
		public SysMainShell() {
			this.InitializeComponent();
		}
	}
}
