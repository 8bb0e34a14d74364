using System;
using System.Configuration;
using System.IO;
using System.Web.Configuration;
using System.Xml;

namespace Hotfix
{
    /// <summary>
    /// Helper class for manipulation with web.config files.
    /// </summary>
    public class WebConfigManager
    {
        #region "Variables"

        /// <summary>
        /// Opened as a mapped web configuration, with the config file's folder as the root virtual
        /// directory. LoadConfig replaces it, including after UpdateConfig rewrites the file.
        /// </summary>
        private Configuration configuration;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="configPath">Path to web.config file</param>
        public WebConfigManager(string configPath)
        {
            // Throws when the path is null or empty.
            this.LoadConfig(configPath);
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Gets the settings value.
        /// </summary>
        /// <param name="settingsName">Settings key value</param>
        public string GetSettingsValue(string settingsName)
        {
            // The indexer returns null for a missing key, so an absent setting gives null instead
            // of an exception.
            KeyValueConfigurationElement element = this.configuration.AppSettings.Settings[settingsName];

            return (element != null) ? element.Value : null;
        }


        /// <summary>
        /// Sets the settings value.
        /// </summary>
        /// <param name="settingsName">Settings key value</param>
        /// <param name="settingsValue">Settings value</param>
        public void SetSettingsValue(string settingsName, string settingsValue)
        {
            // An existing key is overwritten and a missing one is added, so repeated calls with
            // the same key keep a single entry.
            KeyValueConfigurationElement element = this.configuration.AppSettings.Settings[settingsName];
            if (element != null)
            {
                element.Value = settingsValue;
            }
            else
            {
                this.configuration.AppSettings.Settings.Add(settingsName, settingsValue);
            }
        }


        /// <summary>
        /// Removes the settings key.
        /// </summary>
        /// <param name="settingsName">Settings name</param>
        public void RemoveSettingsKey(string settingsName)
        {
            this.configuration.AppSettings.Settings.Remove(settingsName);
        }


        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <param name="connectionName">Connection string key</param>
        public string GetConnectionString(string connectionName)
        {
            // A missing name gives null, as with app settings.
            ConnectionStringSettings element = this.configuration.ConnectionStrings.ConnectionStrings[connectionName];

            return (element != null) ? element.ConnectionString : null;
        }


        /// <summary>
        /// Sets the connection string.
        /// </summary>
        /// <param name="connectionName">Connection string name</param>
        /// <param name="connectionString">Connection string value</param>
        public void SetConnectionString(string connectionName, string connectionString)
        {
            // An existing connection string is overwritten in place; otherwise a new entry is
            // added under the name.
            ConnectionStringSettings element = this.configuration.ConnectionStrings.ConnectionStrings[connectionName];
            if (element != null)
            {
                element.ConnectionString = connectionString;
            }
            else
            {
                this.configuration.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(connectionName, connectionString));
            }
        }


        /// <summary>
        /// Removes the connection string.
        /// </summary>
        /// <param name="connectionName">Connection string name</param>
        public void RemoveConnectionString(string connectionName)
        {
            this.configuration.ConnectionStrings.ConnectionStrings.Remove(connectionName);
        }


        /// <summary>
        /// Adds pages name space.
        /// </summary>
        /// <param name="nameSpace">Namespace class</param>
        public void AddPagesNameSpace(string nameSpace)
        {
            var section = (PagesSection)this.configuration.GetSection("system.web/pages");

            // Removing before adding keeps one entry per namespace, so calling this again does not
            // duplicate it.
            section.Namespaces.Remove(nameSpace);
            section.Namespaces.Add(new NamespaceInfo(nameSpace));
        }


        /// <summary>
        /// Removes the pages name space.
        /// </summary>
        /// <param name="nameSpace">Namespace class</param>
        public void RemovePagesNameSpace(string nameSpace)
        {
            var section = (PagesSection)this.configuration.GetSection("system.web/pages");
            
            section.Namespaces.Remove(nameSpace);
        }


        /// <summary>
        /// Adds pages name space.
        /// </summary>
        /// <param name="tagPrefix">Tag prefix</param>
        /// <param name="nameSpace">Namespace class</param>
        /// <param name="assembly">Assembly name</param>
        public void AddPagesNameSpace(string tagPrefix, string nameSpace, string assembly)
        {
            var section = (PagesSection)this.configuration.GetSection("system.web/pages");

            section.Controls.Add(new TagPrefixInfo(tagPrefix, nameSpace, assembly, null, null));
        }


        /// <summary>
        /// Removes the pages name space.
        /// </summary>
        /// <param name="tagPrefix">Tag prefix</param>
        /// <param name="nameSpace">Namespace class</param>
        /// <param name="assembly">Assembly name</param>
        public void RemovePagesNameSpace(string tagPrefix, string nameSpace, string assembly)
        {
            var section = (PagesSection)this.configuration.GetSection("system.web/pages");

            // Removal matches against a newly built entry, so prefix, namespace and assembly must
            // all equal those of the stored control entry.
            section.Controls.Remove(new TagPrefixInfo(tagPrefix, nameSpace, assembly, null, null));
        }


        /// <summary>
        /// Adds the custom error.
        /// </summary>
        /// <param name="statusCode">Http status code</param>
        /// <param name="redirect">Redirect URL</param>
        public void AddCustomError(int statusCode, string redirect)
        {
            var section = (CustomErrorsSection)this.configuration.GetSection("system.web/customErrors");

            // Errors are keyed by the status code as text, so 404 becomes "404". Removing first
            // replaces an existing redirect for that code instead of adding a second one.
            section.Errors.Remove(statusCode.ToString());
            section.Errors.Add(new CustomError(statusCode, redirect));
        }


        /// <summary>
        /// Removes the custom error.
        /// </summary>
        /// <param name="statusCode">Http status code</param>
        public void RemoveCustomError(int statusCode)
        {
            var section = (CustomErrorsSection)this.configuration.GetSection("system.web/customErrors");

            section.Errors.Remove(statusCode.ToString());
        }


        /// <summary>
        /// Adds the http handler.
        /// </summary>
        /// <param name="verb">Http handler verb</param>
        /// <param name="path">Http handler path</param>
        /// <param name="type">Http handler type</param>
        /// <param name="validate">Validate validate handler</param>
        public void AddHttpHandler(string verb, string path, string type, bool validate)
        {
            var section = (HttpHandlersSection)this.configuration.GetSection("system.web/httpHandlers");

            // Handlers are keyed by verb and path, so any handler for the same pair is replaced.
            // Type and validate come only from the arguments.
            section.Handlers.Remove(verb, path);
            section.Handlers.Add(new HttpHandlerAction(path, type, verb, validate));
        }


        /// <summary>
        /// Removes the http handler.
        /// </summary>
        /// <param name="verb">Http handler verb</param>
        /// <param name="path">Http handler path</param>
        public void RemoveHttpHandler(string verb, string path)
        {
            var section = (HttpHandlersSection)this.configuration.GetSection("system.web/httpHandlers");

            section.Handlers.Remove(verb, path);
        }


        /// <summary>
        /// Adds the http module.
        /// </summary>
        /// <param name="name">Http module name</param>
        /// <param name="type">Http module type</param>
        public void AddHttpModule(string name, string type)
        {
            var section = (HttpModulesSection)this.configuration.GetSection("system.web/httpModules");

            // Removing by name first replaces the module's type instead of adding a second entry.
            section.Modules.Remove(name);
            section.Modules.Add(new HttpModuleAction(name, type));
        }


        /// <summary>
        /// Removes the http module.
        /// </summary>
        /// <param name="name">Http module name</param>
        public void RemoveHttpModule(string name)
        {
            var section = (HttpModulesSection)this.configuration.GetSection("system.web/httpModules");

            section.Modules.Remove(name);
        }


        /// <summary>
        /// Adds the assemly.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        public void AddAssemly(string assemblyName)
        {
            var section = (CompilationSection)this.configuration.GetSection("system.web/compilation");

            section.Assemblies.Add(new AssemblyInfo(assemblyName));
        }


        /// <summary>
        /// Removes the assemly.
        /// </summary>
        /// <param name="assemblyName">Assembly name</param>
        public void RemoveAssemly(string assemblyName)
        {
            var section = (CompilationSection)this.configuration.GetSection("system.web/compilation");

            section.Assemblies.Remove(assemblyName);
        }


        /// <summary>
        /// Sets the http cookies section.
        /// </summary>
        /// <param name="httpOnlyCookies">Indicates whether cookies are accessible to script</param>
        public void SetHttpCookiesSection(bool httpOnlyCookies)
        {
            var section = (HttpCookiesSection)this.configuration.GetSection("system.web/httpCookies");

            // When true, cookies are marked so that client script cannot read them.
            section.HttpOnlyCookies = httpOnlyCookies;
        }

        #endregion


        #region "Configuration methods"

        /// <summary>
        /// Applies chages defined in definition file.
        /// </summary>
        public void UpdateConfig(string definitionFilePath)
        {
            // A missing definition file makes this a no-op. Nothing is saved or reloaded in that
            // case.
            if (File.Exists(definitionFilePath))
            {
                try
                {
                    var definition = new XmlDocument();
                    // With a null resolver, the loader does not fetch external DTDs or entities
                    // referenced by the definition file.
                    definition.XmlResolver = null;
                    definition.Load(definitionFilePath);

                    // Each section is optional. They run in the fixed order Delete, Insert,
                    // Update, so a path can be deleted and inserted again, and an update can
                    // change a node inserted just before it.
                    XmlNode delete = definition.SelectSingleNode("ConfigUpgrade/Delete");
                    XmlNode insert = definition.SelectSingleNode("ConfigUpgrade/Insert");
                    XmlNode update = definition.SelectSingleNode("ConfigUpgrade/Update");

                    // Save configuration to get all items included from another source
                    this.configuration.Save(ConfigurationSaveMode.Full);

                    // The full save also writes any pending changes made through the setter
                    // methods. Reloading the saved file as XML means the XPath edits below see
                    // those values too.
                    var config = new XmlDocument();
                    // Load full configuration
                    config.Load(this.configuration.FilePath);

                    // XPath ignores default namespaces. When web.config declares one, definition
                    // paths must use the "ns" prefix, e.g. ns:system.web.
                    XmlNamespaceManager nameSpace = new XmlNamespaceManager(config.NameTable);

                    // Add the namespace to the manager if used
                    nameSpace.AddNamespace("ns", config.DocumentElement.NamespaceURI);

                    // DELETE
                    if (delete != null)
                    {
                        XmlNode found = null;
                        string path = null;

                        foreach (XmlNode node in delete.ChildNodes)
                        {
                            // Every child of a section must carry a path attribute. A child
                            // without one, including a comment whose Attributes is null, throws
                            // and aborts before the edited document is written.
                            path = node.Attributes["path"].Value;

                            // Paths are evaluated relative to the root element and only the first
                            // match is changed. A path with no match is skipped silently.
                            found = config.DocumentElement.SelectSingleNode(path, nameSpace);
                            if (found != null)
                            {
                                found.ParentNode.RemoveChild(found);
                            }
                        }
                    }

                    // INSERT
                    if (insert != null)
                    {
                        XmlNode found = null;
                        string path = null;

                        foreach (XmlNode node in insert.ChildNodes)
                        {
                            path = node.Attributes["path"].Value;

                            found = config.DocumentElement.SelectSingleNode(path, nameSpace);
                            if (found != null)
                            {
                                // The inner text is parsed as an XML fragment and appended as the
                                // last child of the match. It must therefore be well-formed
                                // markup, escaped or in CDATA in the definition file.
                                found.CreateNavigator().AppendChild(node.InnerText);
                            }
                        }
                    }

                    // UPDATE
                    if (update != null)
                    {
                        XmlNode found = null;
                        string path = null;
                        string name = null;
                        string value = null;

                        XmlAttribute att;

                        foreach (XmlNode node in update.ChildNodes)
                        {
                            path = node.Attributes["path"].Value;
                            name = node.Attributes["name"].Value;
                            // Update entries also need name and value attributes; a missing one
                            // throws like a missing path.
                            value = node.Attributes["value"].Value;

                            found = config.DocumentElement.SelectSingleNode(path, nameSpace);
                            if (found != null)
                            {
                                if (found.Attributes[name] != null)
                                {
                                    if (String.IsNullOrEmpty(value))
                                    {
                                        // Remove attribute if new value is empty
                                        found.Attributes.Remove(found.Attributes[name]);
                                    }
                                    else
                                    {
                                        found.Attributes[name].Value = value;
                                    }
                                }
                                else
                                {
                                    // The attribute is created with the given name on the matched
                                    // element when it does not exist yet.
                                    att = config.CreateAttribute(name);
                                    att.Value = value;

                                    found.Attributes.Append(att);
                                }
                            }
                        }
                    }

                    // Save changes
                    config.Save(this.configuration.FilePath);

                    // Reload configuration - to get same encoding
                    this.LoadConfig(this.configuration.FilePath);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion


        #region "Private functions"

        /// <summary>
        /// Loads the web.config file.
        /// </summary>
        /// <param name="configPath">Configuration file path</param>
        private void LoadConfig(string configPath)
        {
            if (String.IsNullOrEmpty(configPath))
            {
                throw new Exception("[WebConfigManager.LoadConfig]: Config path is missing.");
            }

            FileInfo file = new FileInfo(configPath);

            // The folder becomes the physical directory of the root, and the file name becomes the
            // config file name. A config file with another name can therefore be opened.
            VirtualDirectoryMapping mapping = new VirtualDirectoryMapping(file.DirectoryName, true, file.Name);
            WebConfigurationFileMap fileMap = new WebConfigurationFileMap();

            // Ensure the root web => the filemap contains a mapping for the root virtual directory
            fileMap.VirtualDirectories.Add("/", mapping);

            // Get the configuration object. Mono opens the program's own configuration for a mapped web configuration,
            // so there the file is opened as a mapped executable configuration.
            this.configuration = (Type.GetType("Mono.Runtime") != null)
                ? ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file.FullName }, ConfigurationUserLevel.None)
                : WebConfigurationManager.OpenMappedWebConfiguration(fileMap, "/");
        }


        /// <summary>
        /// Saves the configuration file.
        /// </summary>
        public void SaveConfig()
        {
            // The default save mode writes only modified settings, unlike the full save in
            // UpdateConfig.
            this.configuration.Save();
        }

        #endregion
    }
}
