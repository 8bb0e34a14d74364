/*
 * Code-behind for the installer window. The view-model constructor sets the data context before
 * loading the XAML, applies the style keyed by the Window type and passes the Closing event and
 * its cancel arguments to the view model when it is closeable. The background can be dragged to
 * move the window, and the minimize and close buttons act on it directly.
 */
using System.Windows;
using System.Windows.Input;
using WPFFramework;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace WPFInstaller
{
    /// <summary>
    ///     Interaction logic for InstallerWindow.xaml
    /// </summary>
    public partial class InstallerWindow
    {
        #region "Constructors"

        public InstallerWindow()
        {
            InitializeComponent();
        }


        public InstallerWindow(InstallerWindowViewModel viewModel)
        {
            DataContext = viewModel;

            InitializeComponent();

            // FindResource throws if no style keyed by the Window type can be found.
            Style = (Style)FindResource(typeof(Window));

            Closing += (sender, args) =>
            {
                (DataContext as ICloseable)?.OnClosing(sender, args);
            };

            // Shutting down the dispatcher once the window has closed ends the message loop of the
            // thread that owns this window.
            Closed += (sender, e) =>
            {
                Dispatcher.InvokeShutdown();
            };
        }

        #endregion


        #region "Event handlers"

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }


        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }


        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
