using System.Windows.Input;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the LicenseAgreement step.
    /// </summary>
    public class LicenseAgreementViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Goes on to Home once the user agreed with the licence terms.
        /// </summary>
        public ICommand Next
        {
            get;
        } = new AgreedNextCommand();


        /// <summary>
        /// Returns to the Welcome step.
        /// </summary>
        public ICommand Back
        {
            get;
        } = new BackCommand(StepEnum.Welcome);


        public LicenseAgreementViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }


        /// <summary>
        /// Moves to Home; enabled only while <see cref="InstallerWindowViewModel.AgreeWithLicenseTerms"/> is set.
        /// </summary>
        private class AgreedNextCommand : NextCommand
        {
            public AgreedNextCommand()
                : base(StepEnum.Home)
            {
            }


            public override bool CanExecute(object parameter)
            {
                return (parameter is InstallerWindowViewModel vm) && vm.AgreeWithLicenseTerms;
            }
        }
    }
}
