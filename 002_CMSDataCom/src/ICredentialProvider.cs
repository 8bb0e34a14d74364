using System.Net;

namespace CMS.DataCom
{
    public interface ICredentialProvider
    {
        /// <summary>
        /// Gets user credential.
        /// </summary>
        NetworkCredential GetCredential();

        /// <summary>
        /// Sets user credential.
        /// </summary>
        void SetCredential(NetworkCredential credential);
    }
}
