/*
 * Extends LinkedInService with a paged company search. SearchCompany builds each request URL and
 * signs it with the authorization passed to the constructor. SendRequest returns a response even
 * for HTTP error statuses, as long as the server sent one. ProcessResponse reads the body and runs
 * the library's error parser before the XML is loaded. Requests repeat until maxCount companies
 * have been requested or the reported total is reached.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

using CMS.IO;

using LinkedIn;
using LinkedIn.Profile;
using LinkedIn.Utility;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Enhanced LinkedIn service.
    /// </summary>
    public class LinkedInServiceEnhanced : LinkedInService
    {
        /// <summary>
        /// A separate reference to the authorization, used to sign each search request.
        /// </summary>
        private ILinkedInAuthorization auth;

        #region "Constructor"

        /// <summary>
        /// Overriden constructor.
        /// </summary>
        public LinkedInServiceEnhanced(ILinkedInAuthorization authorization) : base(authorization)
        {
            auth = authorization;
        }
        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns companies whose name contains searchString. Result is limited by count and offset.
        /// </summary>
        /// <param name="searchString">String in company name</param>
        /// <param name="offset">Offset</param>
        /// <param name="maxCount">Max of companies</param>
        public List<LinkedInCompany> SearchCompany(string searchString, int offset, int maxCount)
        {
            List<LinkedInCompany> companies = null;
            // total starts at Int32.MaxValue so the first request always runs when maxCount is
            // positive. Each response then replaces it with the reported total.
            int total = Int32.MaxValue;
            int i = 0;

            // For example, with offset 10, maxCount 25 and a first response reporting total 100
            // and count 10, i becomes 10. The next request asks for 15 starting at 20. The loop
            // ends once i reaches 25, or once offset + i reaches total.
            while (offset + i < total && offset + i < offset + maxCount)
            {
                // Creating a request for getting companies
                StringBuilder urlStringBuilder = new StringBuilder();
                urlStringBuilder.Append("http://api.linkedin.com/v1/company-search:(companies:(id,name,website-url))?keywords=");
                urlStringBuilder.Append(Uri.EscapeDataString(searchString ?? string.Empty));
                urlStringBuilder.Append("&count=");
                // Asks only for the companies still missing.
                urlStringBuilder.Append(maxCount - i);
                urlStringBuilder.Append("&start=");
                urlStringBuilder.Append(offset + i);

                WebRequest request = auth.InitializeGetRequest(new Uri(urlStringBuilder.ToString()));
                string xml = ProcessResponse(SendRequest(request));

                XmlDocument doc = new XmlDocument();
                // With a null resolver, no external DTDs or entities are fetched while the
                // response is loaded.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                XmlNode node = doc.SelectSingleNode("/company-search/companies");

                total = Convert.ToInt32(node.Attributes["total"].Value);
                // Without a count attribute, the page is taken to hold the whole total. For
                // example, total 7 advances i by 7.
                int count = (node.Attributes["count"] != null) ? Convert.ToInt32(node.Attributes["count"].Value) : total;

                if (companies == null)
                {
                    // Capacity is set from the first reported total. LinkedInCompanyQuerySource
                    // reads this Capacity as its total record count.
                    companies = new List<LinkedInCompany>(total);
                }

                XmlNodeList companyNodes = doc.SelectNodes("/company-search/companies/company");

                foreach (XmlNode xn in companyNodes)
                {
                    // The name and id elements are read directly. Only website-url is optional and
                    // falls back to an empty string.
                    string name = xn["name"].InnerText;
                    string id = xn["id"].InnerText;
                    string url = string.Empty;

                    if (xn["website-url"] != null)
                    {
                        url = xn["website-url"].InnerText;
                    }

                    // Caps the list at maxCount across all pages.
                    if (companies.Count < maxCount)
                    {
                        companies.Add(new LinkedInCompany(id, name, url));
                    }
                }

                i += count;
            }

            return companies;
        }
        #endregion


        #region "Private methods"

        /// <summary>
        /// Gets response from LinkedIn service.
        /// </summary>
        private WebResponse SendRequest(WebRequest webRequest)
        {
            HttpWebResponse rs = null;

            try
            {
                rs = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // in the event this is a real WebException rethrow it
                if (ex.Status == WebExceptionStatus.ConnectFailure || ex.Status == WebExceptionStatus.NameResolutionFailure || ex.Status == WebExceptionStatus.SendFailure || ex.Status == WebExceptionStatus.Timeout || ex.Response == null)
                    throw;
                // otherwise retrieve the response from the exception
                rs = (HttpWebResponse)ex.Response;
            }

            return rs;
        }


        /// <summary>
        /// Gets xml with response from LinkedIn service.
        /// </summary>
        private string ProcessResponse(WebResponse webResponse)
        {
            string response = string.Empty;

            using (StreamReader reader = StreamReader.New(webResponse.GetResponseStream()))
            {
                // The whole body is read into a string, because the error parser and XmlDocument
                // both need it complete.
                response = reader.ReadToEnd();
            }

            // Parse the response for error and handle exceptions if necessary
            LinkedIn.Utility.Utilities.ParseException(response);

            return response;
        }
        #endregion
    }
}
