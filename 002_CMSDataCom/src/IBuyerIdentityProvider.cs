namespace CMS.DataCom
{
    public interface IBuyerIdentityProvider
    {
        /// <summary>
        /// Gets buyer identity.
        /// </summary>
        BuyerIdentity GetBuyerIdentity();
    }
}
