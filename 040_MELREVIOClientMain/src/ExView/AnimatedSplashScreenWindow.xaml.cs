/*
 * Splash window that plays an animated GIF. It uses the OEM folder's GIF when the OEM name
 * verifies and that image loads, and otherwise keeps the default GIF. Errors while choosing the
 * image are only logged. LoadComplete ends the window's dispatcher.
 */
using System;
using System.IO;
using log4net;

namespace MELREVIO.Client.Main.ExView {
	/// <summary>
	/// AnimatedSplashScreenWindow.xaml 的交互逻辑
	/// </summary>
	public partial class AnimatedSplashScreenWindow : ISplashScreen {

		ILog log = LogManager.GetLogger(typeof(AnimatedSplashScreenWindow));

		public AnimatedSplashScreenWindow() {
			InitializeComponent();
			LoadOEMSettings();
		}

		private void LoadOEMSettings() {
			try {
				string oemName =Common.OEM.GetOEMName();
				if(!Common.OEM.Verify(oemName)) {
					this.gif.Source = "SplashScreen.gif";
					return;
				}
				{
					string imageFile = Directory.GetCurrentDirectory() + "\\OEM\\" + oemName + "\\SplashScreen.gif";

					// If the OEM image does not load, the source set in XAML stays in place.
					if(Common.OEM.GetBitmapImage(imageFile, UriKind.Absolute) != null) {
						this.gif.Source = imageFile;
					}
				}
			} catch(Exception ex) {
				log.Error(ex.Message, ex);
			}
		}

		public void AddMessage(string message) {
			this.Dispatcher.Invoke(new Action(() => {
			}));
		}

		public void LoadComplete() {
			// Shuts down the dispatcher of the thread that owns this window, which ends its
			// message loop.
			this.Dispatcher.InvokeShutdown();
		}
	}

}
