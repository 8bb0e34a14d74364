/*
 * Deploys a website with IIS Express: the constructor rejects an empty path, and Deploy builds a
 * command line from the physical path, preferred port and CLR version, appends the shared
 * arguments from the base class, runs the deployment and keeps the returned process ID.
 */
using System;
using System.Text;

namespace WinAppFoundation
{
    /// <summary>
    /// Provides the ability to deploy an IIS Express website.
    /// </summary>
    public class IISExpressApplicationProvider : AbstractIISExpressProvider
    {
        #region "Constructors"

        ///<inheritdoc />
        public IISExpressApplicationProvider(string physicalWebPath, CLRVersionEnum clrVersion, bool sysTrayEnabled = true) :
            base(physicalWebPath, clrVersion, sysTrayEnabled, null, null)
        {
            // This check runs only after the base constructor has already received the path.
            if (String.IsNullOrEmpty(physicalWebPath))
            {
                throw new AggregateException("[IISExpressApplicationProvider] : Application path is empty or null.");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Deploys the website via IIS Express.
        /// </summary>
        public override void Deploy()
        {
            LogEvent(ResHelper.GetString("iisexpress.deploy", PhysicalWebPath));

            StringBuilder arguments = new StringBuilder();
            // A trailing backslash is doubled so it does not escape the closing quote, e.g.
            // C:\site\ becomes "C:\site\\".
            string quotedPath = PhysicalWebPath.EndsWith("\\") ? PhysicalWebPath + "\\" : PhysicalWebPath;
            arguments.Append(" /path:\"" + quotedPath + "\"");
            arguments.Append(" /port:" + PreferredPort.ToString());
            arguments.Append(" /clr:" + IISHelper.GetCLRVersionString(CLRVersion));

            SetCommonArguments(arguments);

            try
            {
                IISProcessID = ExecuteDeployment(AssemblyPath, arguments.ToString());
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped, with the original kept as the inner exception.
                throw new SystemException("[IISExpressApplicationProvider.Deploy] : Error when deploying web application.", ex);
            }
        }

        #endregion
    }
}
