namespace CMS.DataCom
{
    public interface IHttpResourceProvider
    {
        /// <summary>
        /// Gets http resource.
        /// </summary>
        /// <param name="locator">Uri in String format.</param>
        HttpResource GetResource(string locator);
    }
}
