using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace CMS.DataCom
{
    internal sealed class HttpResourceUri
    {
        private FilterTransformation mTransformation;

        /// <summary>
        /// Gets or sets the base URI.
        /// </summary>
        /// <value>The base URI.</value>
        public string BaseUri { get; set; }

        /// <summary>
        /// Gets or sets the resource identifier.
        /// </summary>
        /// <value>The resource identifier.</value>
        public string ResourceId { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the index of the page.
        /// </summary>
        /// <value>The index of the page.</value>
        public int PageIndex { get; set; }

        /// <summary>
        /// Gets or sets the size of the page.
        /// </summary>
        /// <value>The size of the page.</value>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether purchase is configured.
        /// </summary>
        /// <value><c>true</c> if [purchase flag]; otherwise, <c>false</c>.</value>
        public bool PurchaseFlag { get; set; }

        /// <summary>
        /// Gets or sets the user credential.
        /// </summary>
        /// <value>The user credential.</value>
        public NetworkCredential UserCredential { get; set; }

        /// <summary>
        /// Gets or sets the buyer identity.
        /// </summary>
        /// <value>The buyer identity.</value>
        public BuyerIdentity BuyerIdentity { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>The filter.</value>
        public Filter Filter { get; set; }

        public HttpResourceUri() =>
            mTransformation = new FilterTransformation();

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            var collection = CreateParameters();

            var builder = new StringBuilder();
            builder.Append(BaseUri).Append(ResourceId);

            bool isFirstParameter = false;
            foreach (string name in collection.AllKeys)
            {
                var values = collection.GetValues(name)
                    .Select(x => x.Replace("|", ""))
                    .Where(x => x != string.Empty)
                    .ToArray();

                if (values.Length > 0)
                {
                    string value = String.Join("|", values);
                    if (isFirstParameter)
                    {
                        builder.Append("&");
                    }
                    else
                    {
                        builder.Append("?");
                        isFirstParameter = true;
                    }
                    string escapedValue = HttpUtility.UrlEncode(value, Encoding.UTF8).Replace("(", "%28").Replace(")", "%29");
                    builder.Append(name).Append("=").Append(escapedValue);
                }
            }

            return builder.ToString();
        }

        private NameValueCollection CreateParameters()
        {
            var collection = new NameValueCollection();

            if (!String.IsNullOrEmpty(Token))
            {
                SetToken(collection, Token);
            }

            if (PageIndex > 0 || PageSize > 0)
            {
                SetPaging(collection, PageIndex, PageSize);
            }

            if (PurchaseFlag)
            {
                SetPurchaseFlag(collection, PurchaseFlag);
            }

            if (UserCredential != null)
            {
                SetUserCredential(collection, UserCredential);
            }

            if (BuyerIdentity != null)
            {
                SetBuyerIdentity(collection, BuyerIdentity);
            }

            if (Filter != null)
            {
                var filterCollection = mTransformation.Execute(Filter);
                collection.Add(filterCollection);
            }

            return collection;
        }

        private void SetToken(NameValueCollection collection, string token)
        {
            collection["token"] = token;
        }

        private void SetUserCredential(NameValueCollection collection, NetworkCredential userCredential)
        {
            collection["username"] = userCredential.UserName;
            collection["password"] = userCredential.Password;
        }

        private void SetBuyerIdentity(NameValueCollection collection, BuyerIdentity buyerIdentity)
        {
            collection["endUserId"] = buyerIdentity.UserIdentifier;
            collection["endOrgId"] = buyerIdentity.OrganizationIdentifier;
        }

        private void SetPaging(NameValueCollection collection, int pageIndex, int pageSize)
        {
            collection["offset"] = (pageIndex * pageSize).ToString("D", CultureInfo.InvariantCulture);
            collection["pageSize"] = pageSize.ToString("D", CultureInfo.InvariantCulture);
        }

        private void SetPurchaseFlag(NameValueCollection collection, bool purchaseFlag)
        {
            collection["purchaseFlag"] = (purchaseFlag ? "true" : "false");
        }
    }
}
