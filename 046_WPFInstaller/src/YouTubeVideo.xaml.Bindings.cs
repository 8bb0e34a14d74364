/*
 * Registers the VideoUrl dependency property so that each change calls OnVideoUrlChanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace WPFInstaller {
    /// <summary>
    /// YouTubeVideo
    /// </summary>
    public partial class YouTubeVideo
    {
	    /// <summary>
	    /// With no default value given, VideoUrl starts as null.
	    /// </summary>
	    public static readonly DependencyProperty VideoUrlProperty = DependencyProperty.Register("VideoUrl",
                                typeof(string), typeof(WPFInstaller.YouTubeVideo), new PropertyMetadata(new PropertyChangedCallback(OnVideoUrlChanged)));
    }
}
