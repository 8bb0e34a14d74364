namespace WPFFramework
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;

	/// <summary>
	/// Borderless window with a web browser laid over the placement element (a browser cannot be drawn inside the
	/// WPF content). The data context is the URL shown.
	/// </summary>
	public class WebBrowserOverlay : Window
	{
		private readonly FrameworkElement mPlacementTarget;
		private readonly WebBrowser mBrowser = new WebBrowser();


		/// <summary>
		/// Initializes a new instance of the <see cref="WebBrowserOverlay"/> class and shows it over the element.
		/// </summary>
		/// <param name="placementTarget">Element the browser covers</param>
		public WebBrowserOverlay(FrameworkElement placementTarget)
		{
			mPlacementTarget = placementTarget;
			Window owner = GetWindow(placementTarget);

			WindowStyle = WindowStyle.None;
			ResizeMode = ResizeMode.NoResize;
			ShowInTaskbar = false;
			Owner = owner;
			Content = mBrowser;

			DataContextChanged += (sender, e) =>
			{
				string url = e.NewValue as string;
				if (!string.IsNullOrEmpty(url))
				{
					mBrowser.Navigate(url);
				}
			};
			placementTarget.SizeChanged += (sender, e) => Reposition();
			if (owner != null)
			{
				owner.LocationChanged += (sender, e) => Reposition();
			}

			Show();
			Reposition();
		}


		/// <summary>
		/// Moves the window over the placement element.
		/// </summary>
		private void Reposition()
		{
			PresentationSource source = PresentationSource.FromVisual(mPlacementTarget);
			if (source == null)
			{
				return;
			}

			// Screen coordinates are in device pixels; the window is placed in device independent units.
			Matrix fromDevice = source.CompositionTarget.TransformFromDevice;
			Point topLeft = fromDevice.Transform(mPlacementTarget.PointToScreen(new Point(0, 0)));
			Left = topLeft.X;
			Top = topLeft.Y;
			Width = mPlacementTarget.ActualWidth;
			Height = mPlacementTarget.ActualHeight;
		}
	}
}
