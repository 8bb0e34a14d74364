namespace WPFInstaller
{
    /// <summary>
    /// View model of the Welcome step.
    /// </summary>
    public class WelcomeViewModel : InstallerBaseViewModel
    {
        public WelcomeViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
