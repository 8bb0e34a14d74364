/*
 * Opens a target in the default browser or application. A URL given at construction takes
 * priority, and without one the command parameter is used when it is a non-empty string.
 */
using WinAppFoundation;

using WPFFramework;

namespace WPFInstaller
{
    public class OpenUrlCommand : BaseCommand<string>
    {
        private readonly string url;


        public OpenUrlCommand()
        {
        }

        // Command for the API which takes "url" constructor parameter
        public OpenUrlCommand(string url)
        {
            this.url = url;
        }


        public override bool CanExecute(object parameter)
        {
            // With a fixed URL the command is always enabled; otherwise enabling falls to the base
            // check on the parameter.
            return (!string.IsNullOrEmpty(url) || base.CanExecute(parameter));
        }


        public override void Execute(object parameter)
        {
            // Use url or path
            string target = url;
            if (string.IsNullOrEmpty(target))
            {
                target = parameter as string;
            }

            // Open in default browser / application
            if (!string.IsNullOrEmpty(target))
            {
                OperatingSystemHelper.OpenInDefaultBrowser(target);
            }
        }
    }
}
