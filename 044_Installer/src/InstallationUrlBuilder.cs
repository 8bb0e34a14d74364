using System;
using System.Collections.Generic;

using InstallationHelper;

namespace Installer
{
    /// <summary>
    /// Builds urls based on installation parameters.
    /// </summary>
    internal sealed class InstallationUrlBuilder : IInstallationUrlBuilder
    {
        #region "Private constants"

        // URL suffix for administration on an existing administration instance
        private const string ADMIN_URL_SUFFIX = "Admin";

        #endregion


        #region "Private variables"

        /// <summary>
        /// Indicates if the administration URL can be modified to fit the current instance.
        /// </summary>
        private readonly bool mExistingAdministration;

        /// <summary>
        /// Dictionary with url fragments.
        /// </summary>
        private readonly Dictionary<FragmentType, string> mFragments;

        /// <summary>
        /// When set to a non-empty value, GetSiteUrl returns it as is and ignores the root, live
        /// site path and domain fragments.
        /// </summary>
        private string uniqueLiveSiteUrl;

        #endregion


        #region "FragmentType"

        /// <summary>
        /// Keys of mFragments; a fragment that was never set reads back as an empty string.
        /// </summary>
        private enum FragmentType
        {
            Root,
            AdministrationVirtualPath,
            LiveSiteVirtualPath,
            Domain
        }

        #endregion


        #region "Methods & properties"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="existingAdministration">Indicates if the administration URL can be modified to fit the current instance</param>
        public InstallationUrlBuilder(bool existingAdministration)
        {
            // Only affects GetAdministrationUrl; the registration URL is built from root and admin
            // path either way.
            mExistingAdministration = existingAdministration;
            mFragments = new Dictionary<FragmentType, string>();
        }

        /// <summary>
        /// Gets an administration URL.
        /// </summary>
        public string GetAdministrationUrl()
        {
            string root = GetFragment(FragmentType.Root);
            string adminPath = GetFragment(FragmentType.AdministrationVirtualPath);
            if (mExistingAdministration)
            {
                return root + "/" + adminPath + "/" + ADMIN_URL_SUFFIX;
            }

            return root + "/" + adminPath;
        }

        /// <summary>
        /// Gets a site URL.
        /// </summary>
        public string GetSiteUrl()
        {
            // A unique live site URL takes precedence over everything set through the fragment
            // setters.
            if (!string.IsNullOrEmpty(uniqueLiveSiteUrl))
            {
                return uniqueLiveSiteUrl;
            }

            string root = GetFragment(FragmentType.Root);
            string siteVirtualPath = GetFragment(FragmentType.LiveSiteVirtualPath);
            string domain = GetFragment(FragmentType.Domain);

            return ChangeDomainInURL(root + "/" + siteVirtualPath, domain);
        }

        /// <summary>
        ///  Gets a registration URL.
        /// </summary>
        public string GetRegistrationUrl()
        {
            string root = GetFragment(FragmentType.Root);
            string adminPath = GetFragment(FragmentType.AdministrationVirtualPath);

            return root + "/" + adminPath;
        }

        /// <summary>
        /// Returns the installed administration URL folder (relative to the root URL without domain).
        /// </summary>
        public string GetAdministrationVirtualPath()
        {
            string adminPath = GetFragment(FragmentType.AdministrationVirtualPath);

            // Appended to the admin path as a suffix, not as a folder: "CMS" becomes "CMS_Admin".
            string root = "_Admin";

            return adminPath + root;
        }

        /// <summary>
        /// Change the tokenized domain(localhost) in a URL path for the new one entered on the installation page.
        /// </summary>
        /// <param name="url">Url from web.config</param>
        /// <param name="domain">Entered domain</param>
        private static string ChangeDomainInURL(string url, string domain)
        {
            // An empty domain means no replacement; an empty url is returned as is.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(domain))
            {
                return url;
            }

            // The protocol is read from the start of the URL, so only the token with the matching
            // scheme is replaced.
            string protocol = "http";
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                protocol = "https";
            }

            return url.Replace($"{protocol}://localhost", $"{protocol}://" + domain);
        }

        /// <summary>
        /// Removes all leading and ending '/' from the given string
        /// </summary>
        private static string NormalizeFragment(string value)
        {
            // Stripping slashes lets the getters always join with a single "/": "/CMS/" is stored
            // as "CMS". A null value throws here.
            value = value.Trim('/');

            return value;
        }

        /// <summary>
        /// Normalizes the URLs based on given type and value and mounts parts of the URL.
        /// </summary>
        /// <param name="type">Fragment type</param>
        /// <param name="value">Fragment value</param>
        private void SetFragment(FragmentType type, string value)
        {
            value = NormalizeFragment(value);
            // Setting the same fragment again overwrites the previous value.
            mFragments[type] = value;
        }

        /// <summary>
        /// Returns the fragment of a URL based on given type.
        /// </summary>
        /// <param name="type">Fragment type.</param>
        private string GetFragment(FragmentType type)
        {
            if (mFragments.ContainsKey(type))
            {
                return mFragments[type];
            }

            return string.Empty;
        }

        /// <summary>
        /// Sets the root path.
        /// </summary>
        /// <param name="root">Path to the root</param>
        internal void WithRoot(string root)
        {
            SetFragment(FragmentType.Root, root);
        }


        /// <summary>
        /// Sets the web domain.
        /// </summary>
        /// <param name="domain">Web domain</param>
        internal void WithDomain(string domain)
        {
            SetFragment(FragmentType.Domain, domain);
        }


        /// <summary>
        /// Sets the administration path.
        /// </summary>
        /// <param name="path">Administration path</param>
        internal void WithAdministrationPath(string path)
        {
            SetFragment(FragmentType.AdministrationVirtualPath, path);
        }


        /// <summary>
        /// Sets the path for the live site.
        /// </summary>
        /// <param name="path">Live site path</param>
        internal void WithLiveSitePath(string path)
        {
            SetFragment(FragmentType.LiveSiteVirtualPath, path);
        }


        /// <summary>
        /// Uses a specific URL for the live site.
        /// </summary>
        /// <param name="url">Live site URL</param>
        internal void WithUniqueLiveSiteUrl(string url)
        {
            uniqueLiveSiteUrl = url;
        }

        #endregion
    }
}
