// Stand-in for System.ComponentModel.DesignerProperties (WPF), which Mono does not have. The path selector asks it
// whether a visual designer hosts the element; no designer runs here, so the answer is always no.
namespace System.ComponentModel
{
    using System.Windows;

    /// <summary>
    /// Properties that a visual designer sets on the elements it hosts.
    /// </summary>
    public static class DesignerProperties
    {
        /// <summary>
        /// Whether the element is shown in a visual designer.
        /// </summary>
        public static bool GetIsInDesignMode(DependencyObject element)
        {
            return false;
        }
    }
}
