using System.Windows.Input;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the Welcome step.
    /// </summary>
    public class WelcomeViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Goes on to the licence agreement.
        /// </summary>
        public ICommand Next
        {
            get;
        } = new NextCommand(StepEnum.LicenseAgreement);


        public WelcomeViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
