using CMS.Helpers;


namespace CMS.DataCom
{
    internal class CMSTokenProvider : ITokenProvider
    {
        public string GetToken()
        {
            return EncryptionHelper.DecryptData("");
        }
    }
}
