/*
 * Edits a web.config held in memory as an XmlDocument: appSettings keys, connection strings, and
 * handler and module entries under system.web and system.webServer. LoadConfig must run first,
 * directly or through the path constructor, because every other method queries xmlDoc and xmlNs.
 * Queries use the prefix ns, which LoadConfig binds to the root element's namespace, and new
 * elements are created in that same namespace. Changes stay in memory until SaveConfig runs, or
 * until SetSettingsValue with save true writes to the constructor's path. Most methods report
 * failure by returning false or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace WinInstallerHelper
{
    /// <summary>
    /// Manage all web.config file operations.
    /// </summary>
    public class WebConfigManager
    {
        /// <summary>
        /// Null until LoadConfig runs. Every query method dereferences it.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// Maps the prefix ns to the root's namespace URI, so XPath such as //ns:appSettings still
        /// matches when the file declares a default namespace.
        /// </summary>
        private XmlNamespaceManager xmlNs;
        /// <summary>
        /// Set only by the path constructor; LoadConfig does not change it. SetSettingsValue with
        /// save true writes the document to this path.
        /// </summary>
        private string configPath;

        /// <summary>
        /// Creates the manager; LoadConfig loads the web.config.
        /// </summary>
        public WebConfigManager()
        {
        }

        /// <summary>
        /// Creates the manager over the web.config at the path and loads it.
        /// </summary>
        /// <param name="path">Path to web.config</param>
        public WebConfigManager(string path)
        {
            // The path is stored before loading, so a later save goes back to the same file.
            configPath = path;
            LoadConfig(path);
        }

        /// <summary>
        /// Set settings element in web.config, and save the web.config loaded by the constructor if save is true
        /// </summary>
        /// <param name="key">Element key</param>
        /// <param name="value">Element value</param>
        /// <param name="save">True to save the web.config</param>
        public bool SetSettingsValue(string key, string value, bool save)
        {
            // The document is saved only when the change succeeded and save is true. A false
            // result leaves the file on disk unchanged.
            bool result = SetSettingsValue(key, value);
            if (result && save)
            {
                SaveConfig(configPath);
            }
            return result;
        }

        /// <summary>
        /// Set settings element in web.config
        /// </summary>
        /// <param name="key">Element key</param>
        /// <param name="value">Element value</param>
        public bool SetSettingsValue(string key, string value)
        {
            // When there is no appSettings element, none is created and false is returned.
            XmlNode NodeElement = xmlDoc.SelectSingleNode("//ns:appSettings", xmlNs);
            if (NodeElement == null)
            {
                return false;
            }

            try
            {
                // The key is placed inside a single-quoted XPath literal. A key that contains a
                // single quote makes the query throw, and the catch returns false.
                XmlElement docElement = (XmlElement)NodeElement.SelectSingleNode("//ns:add[@key='" + key + "']", xmlNs);
                if (docElement != null)
                {
                    // An existing entry gets only its value replaced; its other attributes stay.
                    docElement.SetAttribute("value", value);
                }
                else
                {
                    // The new entry is created in the root's namespace so later ns-prefixed
                    // queries find it, and it is appended at the end of appSettings. For example,
                    // SetSettingsValue("A", "1") with no A present adds <add key="A" value="1"/>.
                    XmlElement newElement = xmlDoc.CreateElement("add", xmlDoc.DocumentElement.NamespaceURI);
                    newElement.SetAttribute("key", key);
                    newElement.SetAttribute("value", value);
                    NodeElement.AppendChild(newElement);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove settings element from web.config
        /// </summary>
        /// <param name="elementKey"></param>
        /// <returns></returns>
        public bool RemoveSettingsElement(string elementKey)
        {
            try
            {
                XmlNode NodeElement = xmlDoc.SelectSingleNode("//ns:appSettings", xmlNs);
                if (NodeElement == null)
                {
                    return false;
                }

                // When no add element matches, RemoveChild receives null and throws. The catch
                // then returns false, so removing an absent key reports false.
                NodeElement.RemoveChild(
                    NodeElement.SelectSingleNode("//ns:add[@key='" + elementKey + "']", xmlNs)
                );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Get value of settings element in web.config
        /// </summary>
        /// <param name="elementKey"></param>
        /// <returns></returns>
        public object GetSettingsElement(string elementKey)
        {
            try
            {
                XmlNode NodeElement = xmlDoc.SelectSingleNode("//ns:appSettings", xmlNs);
                if (NodeElement == null)
                {
                    // When the appSettings section is missing, this returns a boxed false rather
                    // than null. A missing key or value attribute gives null, so callers must tell
                    // a bool apart from a string.
                    return false;
                }

                XmlNode docElement = NodeElement.SelectSingleNode("//ns:add[@key='" + elementKey + "']", xmlNs);
                if (docElement != null && docElement.Attributes["value"] != null)
                {
                    return docElement.Attributes["value"].Value;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Get connection string by connection name
        /// </summary>
        /// <param name="key">Connection string name</param>
        public string GetConnectionString(string key)
        {
            // A missing connectionStrings section gives null, the same as a missing name.
            XmlNode Connections = xmlDoc.SelectSingleNode("//ns:connectionStrings", xmlNs);
            if (Connections == null)
            {
                return null;
            }

            try
            {
                XmlElement docElement = (XmlElement)Connections.SelectSingleNode("//ns:add[@name='" + key + "']", xmlNs);
                if (docElement != null)
                {
                    return docElement.GetAttribute("connectionString");
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get names of the connection strings in web.config
        /// </summary>
        public IEnumerable<string> GetConnectionStringNames()
        {
            // Yields the name attribute of each add element under a connectionStrings element, in
            // document order. There is no try here, so it throws if no document was loaded.
            return xmlDoc.SelectNodes("//ns:connectionStrings/ns:add/@name", xmlNs).Cast<XmlNode>().Select(n => n.Value);
        }

        /// <summary>
        /// Modify connection string by connection name in web.config
        /// </summary>
        /// <param name="key">Connection string name</param>
        /// <param name="value">Connection string value</param>
        public bool SetConnectionString(string key, string value)
        {
            // Works like SetSettingsValue, but matches on name and writes the connectionString
            // attribute. The section itself is never created.
            XmlNode Connections = xmlDoc.SelectSingleNode("//ns:connectionStrings", xmlNs);
            if (Connections == null)
            {
                return false;
            }

            try
            {
                XmlElement docElement = (XmlElement)Connections.SelectSingleNode("//ns:add[@name='" + key + "']", xmlNs);
                if (docElement != null)
                {
                    docElement.SetAttribute("connectionString", value);
                }
                else
                {
                    // A name that is not present is appended as <add name="..."
                    // connectionString="..."/> in the root's namespace.
                    XmlElement newElement = xmlDoc.CreateElement("add", xmlDoc.DocumentElement.NamespaceURI);
                    newElement.SetAttribute("name", key);
                    newElement.SetAttribute("connectionString", value);
                    Connections.AppendChild(newElement);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove connection string by connection name from web.config
        /// </summary>
        /// <param name="elementKey">Connection string name</param>
        public bool RemoveConnectionString(string elementKey)
        {
            try
            {
                XmlNode Connections = xmlDoc.SelectSingleNode("//ns:connectionStrings", xmlNs);
                if (Connections == null)
                {
                    return false;
                }

                // A missing name gives RemoveChild a null argument. The catch turns that into
                // false.
                Connections.RemoveChild(
                    Connections.SelectSingleNode("//ns:add[@name='" + elementKey + "']", xmlNs)
                );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Set web server handlers (IIS 7+)
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="name">Handler name</param>
        /// <param name="path">Path of the request</param>
        /// <param name="verb">Verb of request (e.g. GET, POST)</param>
        /// <param name="type">Type (assembly)</param>
        /// <param name="preCondition">Precondition</param>
        /// <returns></returns>
        public bool SetHandlers(string op, string name, string path, string verb, string type, string preCondition)
        {
            // The handlers section must already exist; this method never creates it.
            XmlNode Handlers = xmlDoc.SelectSingleNode("//ns:system.webServer/ns:handlers", xmlNs);
            if (Handlers == null)
            {
                return false;
            }

            try
            {
                // op is used as the element name, so op "add" looks for <add name="X"> and op
                // "remove" for <remove name="X">. Only direct children of handlers are searched.
                XmlElement docElement = (XmlElement)Handlers.SelectSingleNode("ns:" + op + "[@name='" + name + "']", xmlNs);
                if (docElement == null)
                {
                    // A missing entry is created with only its name and appended last. The
                    // attributes below then fill it in.
                    docElement = xmlDoc.CreateElement(op, xmlDoc.DocumentElement.NamespaceURI);
                    docElement.SetAttribute("name", name);
                    Handlers.AppendChild(docElement);
                }
                if (docElement != null)
                {
                    // A null argument leaves that attribute as it is, so an update can change a
                    // single attribute. For example, passing only verb "GET" to an existing entry
                    // rewrites verb and keeps path, type and preCondition.
                    if (preCondition != null)
                    {
                        docElement.SetAttribute("preCondition", preCondition);
                    }
                    if (verb != null)
                    {
                        docElement.SetAttribute("verb", verb);
                    }
                    if (path != null)
                    {
                        docElement.SetAttribute("path", path);
                    }
                    if (type != null)
                    {
                        docElement.SetAttribute("type", type);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove web server handlers (IIS 7+)
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="name">Handler name</param>
        /// <returns></returns>
        public bool RemoveHandlers(string op, string name)
        {
            try
            {
                XmlNode Handlers = xmlDoc.SelectSingleNode("//ns:system.webServer/ns:handlers", xmlNs);
                if (Handlers == null)
                {
                    return false;
                }

                // Removes the op element with this name. If none exists, the failure is caught and
                // false is returned.
                Handlers.RemoveChild(
                    Handlers.SelectSingleNode("ns:" + op + "[@name='" + name + "']", xmlNs)
                );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Set HTTP handlers for IIS 6
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="verb">Verb from request (e.g. GET, POST)</param>
        /// <param name="path">Path from request</param>
        /// <param name="validate">Validate attribute</param>
        /// <param name="type">Assembly</param>
        /// <returns></returns>
        public bool SetHttpHandlers(string op, string verb, string path, string validate, string type)
        {
            // Entries in system.web httpHandlers are keyed by path, not by name.
            XmlNode HttpHandlers = xmlDoc.SelectSingleNode("//ns:system.web/ns:httpHandlers", xmlNs);
            if (HttpHandlers == null)
            {
                return false;
            }

            try
            {
                // The lookup matches op elements by their path attribute, and a new entry starts
                // with that path.
                XmlElement docElement = (XmlElement)HttpHandlers.SelectSingleNode("ns:" + op + "[@path='" + path + "']", xmlNs);
                if (docElement == null)
                {
                    docElement = xmlDoc.CreateElement(op, xmlDoc.DocumentElement.NamespaceURI);
                    docElement.SetAttribute("path", path);
                    HttpHandlers.AppendChild(docElement);
                }
                if (docElement != null)
                {
                    if (verb != null)
                    {
                        docElement.SetAttribute("verb", verb);
                    }
                    // path is already the lookup key, so this writes the same value again.
                    if (path != null)
                    {
                        docElement.SetAttribute("path", path);
                    }
                    if (type != null)
                    {
                        docElement.SetAttribute("type", type);
                    }
                    // validate is written only when it is given, like the other optional
                    // attributes.
                    if (validate != null)
                    {
                        docElement.SetAttribute("validate", validate);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove HTTP handler for IIS 6
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="path">Path</param>
        /// <returns></returns>
        public bool RemoveHttpHandlers(string op, string path)
        {
            try
            {
                XmlNode HttpHandlers = xmlDoc.SelectSingleNode("//ns:system.web/ns:httpHandlers", xmlNs);
                if (HttpHandlers == null)
                {
                    return false;
                }

                // Removes the op element with this path. A missing entry makes RemoveChild fail,
                // and the catch returns false.
                HttpHandlers.RemoveChild(
                    HttpHandlers.SelectSingleNode("ns:" + op + "[@path='" + path + "']", xmlNs)
                );

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Set web server module (IIS 7)
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="name">Module name</param>
        /// <param name="type">Type (assembly)</param>
        /// <param name="preCondition">Precondition</param>
        /// <returns></returns>
        public bool SetWebServerModules(string op, string name, string type, string preCondition)
        {
            // Requires an existing system.webServer/modules section. Only the preCondition and
            // type attributes are managed, besides name.
            XmlNode NodeModules = xmlDoc.SelectSingleNode("//ns:system.webServer/ns:modules", xmlNs);
            if (NodeModules == null)
            {
                return false;
            }

            try
            {
                // The lookup finds op elements directly under modules by name. A missing one is
                // created and appended.
                XmlElement docElement = (XmlElement)NodeModules.SelectSingleNode("ns:" + op + "[@name='" + name + "']", xmlNs);
                if (docElement == null)
                {
                    docElement = xmlDoc.CreateElement(op, xmlDoc.DocumentElement.NamespaceURI);
                    docElement.SetAttribute("name", name);
                    NodeModules.AppendChild(docElement);
                }
                if (docElement != null)
                {
                    if (preCondition != null)
                    {
                        docElement.SetAttribute("preCondition", preCondition);
                    }
                    if (type != null)
                    {
                        docElement.SetAttribute("type", type);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Remove web server module (IIS 7)
        /// </summary>
        /// <param name="op">Operation add/remove</param>
        /// <param name="name">Module name</param>
        /// <returns></returns>
        public bool RemoveWebServerModules(string op, string name)
        {
            try
            {
                XmlNode NodeModules = xmlDoc.SelectSingleNode("//ns:system.webServer/ns:modules", xmlNs);
                if (NodeModules == null)
                {
                    return false;
                }

                // Removing a module that is not present fails inside the try and reports false.
                NodeModules.RemoveChild(
                    NodeModules.SelectSingleNode("ns:" + op + "[@name='" + name + "']", xmlNs)
                );
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Load config
        /// </summary>
        /// <param name="path">Where is web.config located</param>
        public void LoadConfig(string path)
        {
            // Replaces any document that was loaded before. Load throws on a missing file or
            // malformed XML, and that exception reaches the caller, including the path
            // constructor.
            xmlDoc = new XmlDocument();
            xmlDoc.Load(path);

            xmlNs = new XmlNamespaceManager(xmlDoc.NameTable);
            // If the root declares a default namespace, every child element is in it and
            // unprefixed XPath names would not match them. Binding ns to that URI lets the ns:
            // queries find them.
            xmlNs.AddNamespace("ns", xmlDoc.DocumentElement.NamespaceURI);
        }

        /// <summary>
        /// Save config
        /// </summary>
        /// <param name="path">Where to store web.config</param>
        public void SaveConfig(string path)
        {
            // Writes the whole in-memory document and overwrites the file at path, which does not
            // have to be the loaded path.
            xmlDoc.Save(path);
        }
    }
}
