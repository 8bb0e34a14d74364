// Stand-in for the WPF control base classes (System.Windows.Controls), which Mono does not have. The console path
// only loads the installer's view types (the CMS application start lists the types of the assemblies that use the
// CMS); no control is created there.
namespace System.Windows.Controls
{
    /// <summary>
    /// A control composed of other controls.
    /// </summary>
    public class UserControl
    {
    }


    /// <summary>
    /// An element that draws a border around its child.
    /// </summary>
    public class Border
    {
    }
}
