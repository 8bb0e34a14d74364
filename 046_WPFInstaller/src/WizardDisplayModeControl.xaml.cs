using System.Windows;
using System.Windows.Controls;

namespace WPFInstaller
{
    /// <summary>
    /// Defines the display mode options
    /// </summary>
    public enum DisplayModeEnum
    {
        Carousel = 0,
        CheckboxList = 1
    }
}
