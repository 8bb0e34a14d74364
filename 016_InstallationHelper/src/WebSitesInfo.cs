using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace InstallationHelper
{
    /// <summary>
    /// Web sites of the installation profile, one WebSite element each.
    /// </summary>
    public class WebSitesInfo : AbstractSetupInfo
    {
        #region "Variables"

        private readonly List<WebSiteSetupItem> mWebSites = new List<WebSiteSetupItem>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Web sites to create.
        /// </summary>
        public IEnumerable<WebSiteSetupItem> Templates => mWebSites;

        #endregion


        #region "Constructors"

        public WebSitesInfo(InstallationProfile profile)
            : base("WebSites", "WebSite", profile)
        {
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Returns the web site made from the web template, or null.
        /// </summary>
        /// <param name="webTemplateName">Code name of the web template</param>
        public WebSiteSetupItem GetWebSite(string webTemplateName)
        {
            return mWebSites.FirstOrDefault(site => String.Equals(site.WebTemplateName, webTemplateName, StringComparison.OrdinalIgnoreCase));
        }


        public void AddWebSite(WebSiteSetupItem webSite)
        {
            mWebSites.Add(webSite);
        }


        public void RemoveAllWebSites()
        {
            mWebSites.Clear();
        }


        public override void LoadAttributes(XmlNode node)
        {
            mWebSites.Clear();
            foreach (XmlElement element in node?.SelectNodes(ItemName).OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
            {
                mWebSites.Add(new WebSiteSetupItem
                {
                    DisplayName = element.GetAttribute(nameof(WebSiteSetupItem.DisplayName)),
                    WebTemplateName = element.GetAttribute(nameof(WebSiteSetupItem.WebTemplateName)),
                    ProjectDirectoryName = element.GetAttribute(nameof(WebSiteSetupItem.ProjectDirectoryName)),
                    Domain = element.GetAttribute(nameof(WebSiteSetupItem.Domain)),
                    RunSite = String.Equals(element.GetAttribute(nameof(WebSiteSetupItem.RunSite)), "true", StringComparison.OrdinalIgnoreCase)
                });
            }
        }


        public override XmlElement Serialize(XmlElement parent)
        {
            XmlElement element = base.Serialize(parent);
            foreach (WebSiteSetupItem webSite in mWebSites)
            {
                XmlElement item = parent.OwnerDocument.CreateElement(ItemName);
                item.SetAttribute(nameof(WebSiteSetupItem.DisplayName), webSite.DisplayName);
                item.SetAttribute(nameof(WebSiteSetupItem.WebTemplateName), webSite.WebTemplateName);
                item.SetAttribute(nameof(WebSiteSetupItem.ProjectDirectoryName), webSite.ProjectDirectoryName);
                item.SetAttribute(nameof(WebSiteSetupItem.Domain), webSite.Domain);
                item.SetAttribute(nameof(WebSiteSetupItem.RunSite), webSite.RunSite ? "true" : "false");
                element.AppendChild(item);
            }

            return element;
        }

        #endregion
    }
}
