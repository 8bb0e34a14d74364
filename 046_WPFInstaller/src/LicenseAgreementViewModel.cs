namespace WPFInstaller
{
    /// <summary>
    /// View model of the LicenseAgreement step.
    /// </summary>
    public class LicenseAgreementViewModel : InstallerBaseViewModel
    {
        public LicenseAgreementViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
