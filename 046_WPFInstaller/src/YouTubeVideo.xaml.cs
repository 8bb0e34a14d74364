using System.Windows;
using System.Windows.Controls;
using WPFFramework;

namespace WPFInstaller
{
	/// <summary>
	/// Interaction logic for YouTubeVideo.xaml
	/// </summary>
	public partial class YouTubeVideo : Border
	{
	    #region "Dependency properties"

	    /// <summary>
	    /// URL of the displayed YouTube video.
	    /// </summary>
	    public string VideoUrl
	    {
	        get
	        {
	            return (string)GetValue(VideoUrlProperty);
	        }
	        set
	        {
	            SetValue(VideoUrlProperty, value);
	        }
	    }

	    #endregion


	    #region "Variables"

	    private WebBrowserOverlay browser;
		
		#endregion


		/// <summary>
		/// Constructor.
		/// </summary>
		public YouTubeVideo()
		{
		    InitializeComponent();

			// Create the browser slightly after the creation of this control
			Loaded += (sender, args) =>
			{
                browser = new WebBrowserOverlay(BrowserLocation);
                browser.DataContext = VideoUrl;
			};
		}


		/// <summary>
		/// Called when VideoUrl is changed. Passes the new URL to the video player overlay if it exists.
		/// </summary>
		/// <param name="sender">YouTube video viewer</param>
		/// <param name="e">Event arguments</param>
		private static void OnVideoUrlChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			YouTubeVideo youTubeVideo = sender as YouTubeVideo;
			if ((youTubeVideo != null) && (youTubeVideo.browser != null))
			{
			    youTubeVideo.browser.DataContext = e.NewValue;
            }
		}
	}
}
