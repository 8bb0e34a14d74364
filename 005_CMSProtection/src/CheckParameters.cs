/*
 * Checks the names of incoming HTTP form and query-string parameters against allow and deny rules
 * read from parameters.config at the application root. Load reads the file on first use through
 * LoadSettings, which fills eight rule tables keyed by lowercased location path or page and
 * assigns them in one finally block. CheckPath merges exact and "/%" wildcard rules while walking
 * from the request path up toward the root, while CheckPage uses only the exact page entry. Both
 * cache the merged key table per path or page, and CheckKey then tests every request key against
 * it, falling back to a "*" entry. Checking stays off unless the CMSCheckParameters app setting is
 * true, and the redirect overloads either throw InvalidParametersException or respond with 404.
 */
using System;
using System.Collections.Generic;
using System.Web;

using CMS.Base;
using CMS.Helpers;
using CMS.IO;

namespace CMS.Protection
{
    /// <summary>
    /// Class providing check of the HTTP request parameters
    /// </summary>
    public static class CheckParameters
    {
        #region "Constants"

        /// <summary>
        /// Value marking a denied parameter
        /// </summary>
        public const string DENIED = "##DENIED##";

        #endregion


        #region "Variables"

        /// <summary>
        /// Caches of merged rule tables, keyed by lowercased path or page, mapping a parameter name
        /// to "" (allowed) or DENIED; LoadSettings clears them so rules loaded later are merged
        /// again.
        /// </summary>
        private static readonly SafeDictionary<string, SafeDictionary<string, string>> mFormAllAllowedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
        private static readonly SafeDictionary<string, SafeDictionary<string, string>> mQueryAllAllowedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
        private static readonly SafeDictionary<string, SafeDictionary<string, string>> mFormAllAllowedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();
        private static readonly SafeDictionary<string, SafeDictionary<string, string>> mQueryAllAllowedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();
        /// <summary>
        /// The eight raw rule tables below stay null until LoadSettings assigns them, and Load uses
        /// that null state to decide whether to read the file; inner values are always "*" and only
        /// the keys matter.
        /// </summary>
        private static SafeDictionary<string, SafeDictionary<string, string>> mQueryAllowedByPage;
        private static SafeDictionary<string, SafeDictionary<string, string>> mQueryDeniedByPage;
        private static SafeDictionary<string, SafeDictionary<string, string>> mFormAllowedByPage;
        private static SafeDictionary<string, SafeDictionary<string, string>> mFormDeniedByPage;
        private static SafeDictionary<string, SafeDictionary<string, string>> mQueryAllowedByPath;
        private static SafeDictionary<string, SafeDictionary<string, string>> mQueryDeniedByPath;
        private static SafeDictionary<string, SafeDictionary<string, string>> mFormAllowedByPath;
        private static SafeDictionary<string, SafeDictionary<string, string>> mFormDeniedByPath;
        /// <summary>
        /// Null means the app setting has not been read yet; a value assigned through the setter
        /// takes precedence over the setting.
        /// </summary>
        private static bool? mAllowCheck;
        private static bool? mReportParameters;
        /// <summary>
        /// Empty, so the loop in LoadSettings that adds default form parameters adds nothing.
        /// </summary>
        private static readonly string[] mDefaultFormParameters = { };
        private static IEnumerable<string> mDefaultQueryParameters;

        #endregion


        #region "Properties"

        /// <summary>
        /// Default value for query string parameter checking. Contains default parameters checked within check of both path and page.
        /// </summary>
        private static IEnumerable<string> DefaultQueryParameters
        {
            // The two names are stored under the "/%" path key, which CheckPath reaches at the
            // root of every cascade, so they are allowed on every path but are not applied by
            // CheckPage.
            get
            {
                // Built on first access and reused afterwards.
                return mDefaultQueryParameters ?? (mDefaultQueryParameters = new[] { URLHelper.AliasPathParameterName, URLHelper.LanguageParameterName });
            }
        }


        /// <summary>
        /// Determine whether to allow performing of request check
        /// </summary>
        public static bool AllowCheck
        {
            get
            {
                // The setting is read once; a missing or unparseable value gives false, so
                // parameter checking is off by default.
                if (mAllowCheck == null)
                {
                    mAllowCheck = ValidationHelper.GetBoolean(SettingsHelper.AppSettings["CMSCheckParameters"], false);
                }

                return mAllowCheck.Value;
            }
            // Setting true after Load has disabled checking for a missing file makes the next
            // check call Load again, because the rule tables are still null.
            set
            {
                mAllowCheck = value;
            }
        }


        /// <summary>
        /// Determine whether to report invalid parameters instead of just redirection.
        /// </summary>
        public static bool ReportParameters
        {
            get
            {
                // Read once like AllowCheck; when true, the redirect overloads throw
                // InvalidParametersException listing the bad keys instead of responding with 404.
                if (mReportParameters == null)
                {
                    mReportParameters = ValidationHelper.GetBoolean(SettingsHelper.AppSettings["CMSReportCheckParameters"], false);
                }

                return mReportParameters.Value;
            }
            set
            {
                mReportParameters = value;
            }
        }


        /// <summary>
        /// Gets ensured table for given key
        /// </summary>
        /// <param name="table">Dictionary with tables</param>
        /// <param name="key">Key</param>
        private static SafeDictionary<string, string> EnsureTable(SafeDictionary<string, SafeDictionary<string, string>> table, string key)
        {
            // The code treats a null result from the indexer as a missing key; a new inner table
            // is then created and stored, so later calls for the same key write into the same
            // table.
            var currentTable = table[key];
            if (currentTable == null)
            {
                var newTable = new SafeDictionary<string, string>();
                table[key] = newTable;
                return newTable;
            }
            return currentTable;
        }

        #endregion


        #region "Loading from config methods"

        /// <summary>
        /// Loads settings from parameters.config file
        /// </summary>
        private static void Load()
        {
            // The file is read only while any rule table is null; once LoadSettings has assigned
            // all eight, later calls do nothing.
            if ((mFormAllowedByPath == null) || (mFormDeniedByPath == null) || (mQueryAllowedByPath == null) ||
                (mQueryDeniedByPath == null) || (mFormAllowedByPage == null) || (mFormDeniedByPage == null) || (mQueryAllowedByPage == null) ||
                (mQueryDeniedByPage == null))
            {
                // Build file path
                string filepath = HttpContext.Current.Server.MapPath("~/parameters.config");

                // The path comes from MapPath on the current HttpContext, so Load needs a live
                // request.
                if (File.Exists(filepath))
                {
                    // Load file
                    LoadSettings(filepath);
                }
                else
                {
                    // Without the file, checking is switched off, so the check methods return true
                    // from then on and do not call Load again unless AllowCheck is set back to
                    // true.
                    mAllowCheck = false;
                }
            }
        }


        /// <summary>
        /// Loads settings from given file path
        /// </summary>
        /// <param name="filepath">File path</param>
        public static void LoadSettings(string filepath)
        {
            // Temporary dictionaries
            var tmpFormAllowedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
            // Rules are collected into local tables and assigned to the static fields only in the
            // finally block, so the check methods keep working on the previous tables during
            // parsing.
            var tmpFormDeniedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpQueryAllowedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpQueryDeniedByPath = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpFormAllowedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpFormDeniedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpQueryAllowedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();
            var tmpQueryDeniedByPage = new SafeDictionary<string, SafeDictionary<string, string>>();

            // The merged caches are emptied so that no path or page keeps a table built from the
            // previous rules.
            mFormAllAllowedByPath.Clear();
            mQueryAllAllowedByPath.Clear();
            mFormAllAllowedByPage.Clear();
            mQueryAllAllowedByPage.Clear();

            try
            {
                // Open the file
                var doc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(filepath);

                // Only direct children of the root element named "location" are read; other
                // elements and non-element nodes are skipped.
                foreach (System.Xml.XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if ((node.NodeType == System.Xml.XmlNodeType.Element) && (node.Name == "location"))
                    {
                        System.Xml.XmlNode locNode = node;
                        // A location needs at least one of path and page; when it has both, its
                        // rules are stored in the path tables and in the page tables.
                        if ((locNode.Attributes["path"] == null) && (locNode.Attributes["page"] == null))
                        {
                            throw new Exception("[CheckParameters.LoadSettings]: <location> Missing path or page parameter.");
                        }

                        // Path
                        string path = null;
                        string page = null;

                        if (locNode.Attributes["path"] != null)
                        {
                            // Lowercased to match the lowercased path or page used by the check
                            // methods; page values are not trimmed, so they must be written in the
                            // form CheckPage produces, without a leading slash.
                            path = locNode.Attributes["path"].Value.ToLowerCSafe();
                        }
                        if (locNode.Attributes["page"] != null)
                        {
                            page = locNode.Attributes["page"].Value.ToLowerCSafe();
                        }

                        // Add default form parameters
                        foreach (var parameter in mDefaultFormParameters)
                        {
                            // This runs once per location element, setting the same keys again
                            // each time; a file with no location elements gets no default entries
                            // at all.
                            EnsureTable(tmpFormAllowedByPath, "/%")[parameter] = "*";
                        }
                        // Add default query parameters
                        foreach (var parameter in DefaultQueryParameters)
                        {
                            // Example: with two location elements, the alias path and language
                            // names are written twice into the "/%" table, and the second write
                            // changes nothing.
                            EnsureTable(tmpQueryAllowedByPath, "/%")[parameter] = "*";
                        }

                        // Subnodes
                        foreach (System.Xml.XmlNode childNode in locNode.ChildNodes)
                        {
                            // Child elements other than formparameters and queryparameters are
                            // ignored.
                            if (childNode.NodeType == System.Xml.XmlNodeType.Element)
                            {
                                // Form
                                if (childNode.Name == "formparameters")
                                {
                                    System.Xml.XmlNode formParametersNode = childNode;

                                    // Allow
                                    System.Xml.XmlNodeList allowsNodeList = formParametersNode.SelectNodes("allow");
                                    if (allowsNodeList != null)
                                    {
                                        foreach (System.Xml.XmlNode allowNode in allowsNodeList)
                                        {
                                            if (allowNode.Attributes["param"] == null)
                                            {
                                                throw new Exception("[CheckParameters.LoadSettings]: <allow> Missing param parameter.");
                                            }

                                            // A param value of "*" has special meaning: as an
                                            // allow entry it lets any unlisted key through, and as
                                            // a deny entry DenyAll treats it as deny-all.
                                            var param = allowNode.Attributes["param"].Value.ToLowerCSafe();

                                            if (path != null)
                                            {
                                                // The stored "*" is only a marker; merging copies
                                                // keys and ignores these values.
                                                EnsureTable(tmpFormAllowedByPath, path)[param] = "*";
                                            }

                                            if (page != null)
                                            {
                                                EnsureTable(tmpFormAllowedByPage, page)[param] = "*";
                                            }
                                        }
                                    }

                                    // Deny
                                    System.Xml.XmlNodeList deniedNodeList = formParametersNode.SelectNodes("deny");
                                    if (deniedNodeList != null)
                                    {
                                        foreach (System.Xml.XmlNode denyNode in deniedNodeList)
                                        {
                                            if (denyNode.Attributes["param"] == null)
                                            {
                                                throw new Exception("[CheckParameters.LoadSettings]: <deny> Missing param parameter.");
                                            }

                                            // Deny entries are stored separately from allow
                                            // entries; they are combined only when a check merges
                                            // them, with allow entries taking precedence at the
                                            // same level.
                                            var param = denyNode.Attributes["param"].Value.ToLowerCSafe();

                                            if (path != null)
                                            {
                                                EnsureTable(tmpFormDeniedByPath, path)[param] = "*";
                                            }
                                            if (page != null)
                                            {
                                                EnsureTable(tmpFormDeniedByPage, page)[param] = "*";
                                            }
                                        }
                                    }
                                }
                                // Query
                                else if (childNode.Name == "queryparameters")
                                {
                                    System.Xml.XmlNode queryParametersNode = childNode;

                                    // Allow
                                    System.Xml.XmlNodeList allowsNodeList = queryParametersNode.SelectNodes("allow");
                                    if (allowsNodeList != null)
                                    {
                                        foreach (System.Xml.XmlNode allowNode in allowsNodeList)
                                        {
                                            if (allowNode.Attributes["param"] == null)
                                            {
                                                throw new Exception("[CheckParameters.LoadSettings]: <allow> Missing param parameter.");
                                            }

                                            // Query rules are handled exactly like form rules
                                            // above, but go into the query tables.
                                            var param = allowNode.Attributes["param"].Value.ToLowerCSafe();

                                            if (path != null)
                                            {
                                                EnsureTable(tmpQueryAllowedByPath, path)[param] = "*";
                                            }
                                            if (page != null)
                                            {
                                                EnsureTable(tmpQueryAllowedByPage, page)[param] = "*";
                                            }
                                        }
                                    }

                                    // Deny
                                    System.Xml.XmlNodeList deniedNodeList = queryParametersNode.SelectNodes("deny");
                                    if (deniedNodeList != null)
                                    {
                                        foreach (System.Xml.XmlNode denyNode in deniedNodeList)
                                        {
                                            if (denyNode.Attributes["param"] == null)
                                            {
                                                throw new Exception("[CheckParameters.LoadSettings]: <deny> Missing param parameter.");
                                            }

                                            var param = denyNode.Attributes["param"].Value.ToLowerCSafe();

                                            if (path != null)
                                            {
                                                EnsureTable(tmpQueryDeniedByPath, path)[param] = "*";
                                            }
                                            if (page != null)
                                            {
                                                EnsureTable(tmpQueryDeniedByPage, page)[param] = "*";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs even if parsing throws, so the fields receive whatever was collected up to
                // that point and Load will not read the file again.
                mFormAllowedByPath = tmpFormAllowedByPath;
                mFormDeniedByPath = tmpFormDeniedByPath;
                mQueryAllowedByPath = tmpQueryAllowedByPath;
                mQueryDeniedByPath = tmpQueryDeniedByPath;

                // Page table
                mFormAllowedByPage = tmpFormAllowedByPage;
                mFormDeniedByPage = tmpFormDeniedByPage;
                mQueryAllowedByPage = tmpQueryAllowedByPage;
                mQueryDeniedByPage = tmpQueryDeniedByPage;
            }
        }

        #endregion


        #region "Check methods"

        /// <summary>
        /// Performs checkings of content management system parameters by given path.
        /// </summary>
        /// <param name="path">Request path to check</param>
        public static bool CheckPath(string path)
        {
            // Redirects or throws on the first call that finds an invalid parameter.
            return CheckPath(path, true);
        }


        /// <summary>
        /// Performs checkings of content management system parameters by given path.
        /// Response redirects to "Page not found" when invalid param is detected.
        /// </summary>
        /// <param name="path">Request path to check</param>
        /// <param name="redirect">Specifies if client should be redirected when invalid parameter is detected.</param>
        public static bool CheckPath(string path, bool redirect)
        {
            List<string> invalidFormParams = null;
            List<string> invalidQueryParams = null;

            // The lists stay null unless CheckKey finds an invalid key, and
            // InvalidParametersException skips null lists in its message.
            var valid = CheckPath(path, ref invalidFormParams, ref invalidQueryParams);

            // Respond
            if (redirect && !valid)
            {
                if (ReportParameters)
                {
                    // Path is passed and URL is null, so the message reports the checked path.
                    throw new InvalidParametersException(invalidFormParams, invalidQueryParams, path, null);
                }
                // Reached only when reporting is off; valid is still returned to the caller
                // afterwards.
                RequestHelper.Respond404();
            }

            return valid;
        }


        /// <summary>
        /// Performs checkings of content management system parameters by given path.
        /// 
        /// Add invalid parameters that are found to invalidFormParams and invalidQueryParams if these are not null
        /// and a invalid parameter is detected.
        /// </summary>
        /// <param name="path">Request path to check</param>
        /// <param name="invalidFormParams">List of invalid form parameters</param>
        /// <param name="invalidQueryParams">List of invalid query parameters</param> 
        public static bool CheckPath(string path, ref List<string> invalidFormParams, ref List<string> invalidQueryParams)
        {
            // This first test avoids calling Load, and therefore HttpContext, when checking is
            // disabled.
            if (!AllowCheck)
            {
                return true;
            }

            Load();
            // Load may have switched checking off because parameters.config is missing, so the
            // flag is tested again.
            if (!AllowCheck)
            {
                return true;
            }

            var valid = true;

            // Check form params
            // --------------------

            path = path.ToLowerCSafe();
            // Cache hit reuses the merged table; on a miss the cascade below builds it once per
            // lowercased path.
            var allow = mFormAllAllowedByPath[path];

            // Because AddAllowed and AddDenied never overwrite a key, the first level that
            // mentions a key decides it, so deeper rules override those higher up; at one level
            // allows are added before denies, so a key both allowed and denied there stays
            // allowed.
            if (allow == null)
            {
                allow = new SafeDictionary<string, string>();

                var current = path;
                var rootWildcardAlreadyProcessed = false;

                while (true)
                {
                    // The "/%" entry applies to the current path and everything below it; at the
                    // root, "/".TrimEnd('/') is empty, giving "/%", where the default parameters
                    // live.
                    AddAllowed(allow, mFormAllowedByPath[current.TrimEnd('/') + "/%"]);

                    // Exact entries apply only to the requested path itself, so after the first
                    // pass only wildcard entries are merged.
                    if (!rootWildcardAlreadyProcessed)
                    {
                        AddAllowed(allow, mFormAllowedByPath[current]);
                    }

                    // Example for "/news/article": if "/news/%" denies "id" and "/%" allows it,
                    // "id" becomes DENIED on the "/news" pass and the later allow from "/%" is
                    // ignored.
                    AddDenied(allow, mFormDeniedByPath[current.TrimEnd('/') + "/%"]);

                    if (!rootWildcardAlreadyProcessed)
                    {
                        AddDenied(allow, mFormDeniedByPath[current]);
                    }

                    // Deny all
                    if (DenyAll(mFormDeniedByPath[current]))
                    {
                        // Stop searching cascade
                        break;
                    }

                    if (DenyAll(mFormDeniedByPath[current.TrimEnd('/') + "/%"]))
                    {
                        // Stop searching cascade
                        break;
                    }

                    // Go up
                    if ((current == "/") || (current == ""))
                    {
                        break;
                    }

                    // Each later pass uses the parent from DataHelper.GetParentPath and only reads
                    // wildcard entries.
                    current = DataHelper.GetParentPath(current);
                    rootWildcardAlreadyProcessed = true;
                }

                // Unlike CheckPage, an empty merged table is still applied here, so with no
                // matching rules and no "*" entry every key is reported invalid.
                mFormAllAllowedByPath[path] = allow;
            }

            // Form params
            foreach (var key in HttpContext.Current.Request.Form.AllKeys)
            {
                if (!CheckKey(key, allow, ref invalidFormParams))
                {
                    valid = false;
                }
            }


            // Check query params
            // ------------------

            allow = mQueryAllAllowedByPath[path];
            // Same cascade as for form parameters, but over the query tables and with its own
            // cache.
            if (allow == null)
            {
                allow = new SafeDictionary<string, string>();

                var current = path;
                var rootWildcardAlreadyProcessed = false;

                while (true)
                {
                    AddAllowed(allow, mQueryAllowedByPath[current.TrimEnd('/') + "/%"]);

                    if (!rootWildcardAlreadyProcessed)
                    {
                        AddAllowed(allow, mQueryAllowedByPath[current]);
                    }

                    AddDenied(allow, mQueryDeniedByPath[current.TrimEnd('/') + "/%"]);

                    if (!rootWildcardAlreadyProcessed)
                    {
                        AddDenied(allow, mQueryDeniedByPath[current]);
                    }

                    // Deny all
                    if (DenyAll(mQueryDeniedByPath[current]))
                    {
                        // Stop searching cascade
                        break;
                    }
                    if (DenyAll(mQueryDeniedByPath[current.TrimEnd('/') + "/%"]))
                    {
                        // Stop searching cascade
                        break;
                    }

                    // Go up
                    if ((current == "/") || (current == ""))
                    {
                        break;
                    }

                    current = DataHelper.GetParentPath(current);
                    rootWildcardAlreadyProcessed = true;
                }

                // Cached per path, like the form table.
                mQueryAllAllowedByPath[path] = allow;
            }

            // Query params
            foreach (var key in HttpContext.Current.Request.QueryString.AllKeys)
            {
                if (!CheckKey(key, allow, ref invalidQueryParams))
                {
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Performs checkings of content management system parameters by given URL.
        /// </summary>
        /// <param name="url">Request query url to be checked</param>
        public static bool CheckPage(string url)
        {
            // Redirects or throws on the first call that finds an invalid parameter.
            return CheckPage(url, true);
        }


        /// <summary>
        /// Performs checkings of content management system parameters by given URL.
        /// Response redirects to "Page not found" when invalid param is detected.
        /// </summary>
        /// <param name="url">Request query url to be checked</param>
        /// <param name="redirect">Specifies if client should be redirected when invalid parameter is detected.</param>
        public static bool CheckPage(string url, bool redirect)
        {
            List<string> invalidFormParams = null;
            List<string> invalidQueryParams = null;

            // The lists stay null unless an invalid key is found.
            var valid = CheckPage(url, ref invalidFormParams, ref invalidQueryParams);

            // Respond
            if (redirect && !valid)
            {
                if (ReportParameters)
                {
                    // URL is passed and path is null, so the message reports the checked URL.
                    throw new InvalidParametersException(invalidFormParams, invalidQueryParams, null, url);
                }
                RequestHelper.Respond404();
            }

            return valid;
        }


        /// <summary>
        /// Performs checkings of content management system parameters by given URL.
        /// 
        /// Add invalid parameters that are found to invalidFormParams and invalidQueryParams if these are not null
        /// and a invalid parameter is detected.
        /// </summary>
        /// <param name="url">Request query url to be checked</param>
        /// <param name="invalidFormParams">List of invalid form parameters</param>
        /// <param name="invalidQueryParams">List of invalid query parameters</param>
        public static bool CheckPage(string url, ref List<string> invalidFormParams, ref List<string> invalidQueryParams)
        {
            // Skips Load entirely when checking is off.
            if (!AllowCheck)
            {
                return true;
            }

            Load();
            // Load may have switched checking off because the file is missing.
            if (!AllowCheck)
            {
                return true;
            }

            var valid = true;

            // Check form params
            url = URLHelper.RemoveApplicationPath(URLHelper.RemoveQuery(url)).TrimStart('/');
            if (url.StartsWithCSafe("~/"))
            {
                // Removes a leading "~/" that TrimStart('/') leaves in place because it starts
                // with "~".
                url = url.Substring(2);
            }

            var lpage = url.ToLowerCSafe();
            
            // Pages have no cascade: only the exact page entry is merged, with allows added before
            // denies.
            var allow = mFormAllAllowedByPage[lpage];
            if (allow == null)
            {
                allow = new SafeDictionary<string, string>();
                AddAllowed(allow, mFormAllowedByPage[lpage]);
                AddDenied(allow, mFormDeniedByPage[lpage]);
                mFormAllAllowedByPage[lpage] = allow;
            }

            // A page with no rules leaves the table empty, and then every key passes.
            if (allow.Count > 0)
            {
                foreach (var key in HttpContext.Current.Request.Form.AllKeys)
                {
                    if (!CheckKey(key, allow, ref invalidFormParams))
                    {
                        valid = false;
                    }
                }
            }


            // Check query params
            allow = mQueryAllAllowedByPage[lpage];

            if (allow == null)
            {
                allow = new SafeDictionary<string, string>();
                AddAllowed(allow, mQueryAllowedByPage[lpage]);
                AddDenied(allow, mQueryDeniedByPage[lpage]);
                mQueryAllAllowedByPage[lpage] = allow;
            }

            // Query keys are likewise checked only when the page has query rules.
            if (allow.Count > 0)
            {
                foreach (var key in HttpContext.Current.Request.QueryString.AllKeys)
                {
                    if (!CheckKey(key, allow, ref invalidQueryParams))
                    {
                        valid = false;
                    }
                }
            }

            return valid;
        }


        /// <summary>
        /// Checks parameter (key)
        /// </summary>
        /// <param name="key">Key to check</param>
        /// <param name="allowedKeys">List of allowed keys</param>
        /// <param name="invalidList">List of invalid parameters</param>
        private static bool CheckKey(string key, SafeDictionary<string, string> allowedKeys, ref List<string> invalidList)
        {
            // Just empty forms
            if (key == null)
            {
                // ASP.NET gives a null key for a value with no name, such as "?flag"; such entries
                // always pass.
                return true;
            }

            // Check specific values
            var lkey = key.ToLowerCSafe();
            // Keys are compared in lowercase, so matching is case-insensitive; "" means allowed,
            // DENIED means denied, and null means the key has no rule.
            var allowed = allowedKeys[lkey];

            var invalid = false;
            if (allowed == DENIED)
            {
                invalid = true;
            }
            // Check wildcard in case no value is specified
            else if (allowed == null)
            {
                // Check wildcard
                allowed = allowedKeys["*"];
                if ((allowed == null) || (allowed == DENIED))
                {
                    invalid = true;
                }
            }

            // Invalid
            if (invalid)
            {
                // The list is created only when needed, which is why it is passed by ref; the
                // caller's variable then refers to the new list.
                if (invalidList == null)
                {
                    invalidList = new List<string>();
                }
                // The key is recorded in its original case, not lowercased.
                invalidList.Add(key);
            }
            return !invalid;
        }


        /// <summary>
        /// Determines if all parameters should be denied
        /// </summary>
        /// <param name="denied">Denied parameters dictionary</param>
        private static bool DenyAll(SafeDictionary<string, string> denied)
        {
            // A level without a deny table never stops the cascade.
            if (denied == null)
            {
                return false;
            }

            // Only the presence of a "*" key matters, not its stored value.
            return denied["*"] != null;
        }


        /// <summary>
        /// Adds allowed params to result
        /// </summary>
        /// <param name="result">Result list</param>
        /// <param name="allowed">List of allowed params to add</param>
        private static void AddAllowed(SafeDictionary<string, string> result, SafeDictionary<string, string> allowed)
        {
            if (allowed != null)
            {
                foreach (string key in allowed.Keys)
                {
                    // Keys already present, whether allowed or denied, are left unchanged, so
                    // earlier entries take precedence; "" marks allowed while keeping the entry
                    // non-null.
                    if (result[key] == null)
                    {
                        result[key] = "";
                    }
                }
            }
        }


        /// <summary>
        /// Adds denied params to result
        /// </summary>
        /// <param name="result">Result list</param>
        /// <param name="denied">List of denied params to add</param>
        private static void AddDenied(SafeDictionary<string, string> result, SafeDictionary<string, string> denied)
        {
            if (denied != null)
            {
                foreach (string key in denied.Keys)
                {
                    // A key that is already allowed stays allowed, so an allow rule beats a deny
                    // rule merged later.
                    if (result[key] == null)
                    {
                        result[key] = DENIED;
                    }
                }
            }
        }

        #endregion
    }
}
