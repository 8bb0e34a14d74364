namespace CMS.DataCom
{
    public interface ITokenProvider
    {
        /// <summary>
        /// Gets token.
        /// </summary>
        string GetToken();
    }
}
