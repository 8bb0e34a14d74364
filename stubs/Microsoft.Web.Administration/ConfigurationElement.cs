// Stand-in for Microsoft.Web.Administration (IIS configuration), which is not served: the configuration
// objects are views of the elements of an applicationHost.config-style XML file (see ServerManager).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// An element of the configuration file.
    /// </summary>
    public class ConfigurationElement
    {
        internal XmlElement Element { get; }

        internal ConfigurationElement(XmlElement element)
        {
            Element = element;
        }

        /// <summary>
        /// Returns the attribute's value, or null when the element does not have it.
        /// </summary>
        public object GetAttributeValue(string attributeName)
        {
            return Element.HasAttribute(attributeName) ? Element.GetAttribute(attributeName) : null;
        }

        /// <summary>
        /// Sets the attribute's value (booleans written as "true"/"false").
        /// </summary>
        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttribute(attributeName, (value is bool b) ? (b ? "true" : "false") : Convert.ToString(value));
        }

        internal string GetString(string name, string defaultValue)
        {
            return Element.HasAttribute(name) ? Element.GetAttribute(name) : defaultValue;
        }

        internal T GetEnum<T>(string name, T defaultValue) where T : struct
        {
            return Element.HasAttribute(name) ? (T)Enum.Parse(typeof(T), Element.GetAttribute(name), true) : defaultValue;
        }

        /// <summary>
        /// Returns the child element of the name, created when missing.
        /// </summary>
        internal XmlElement GetOrCreateChild(string name)
        {
            XmlElement child = Element[name];
            if (child == null)
            {
                child = Element.OwnerDocument.CreateElement(name);
                Element.AppendChild(child);
            }

            return child;
        }
    }


    /// <summary>
    /// Collection of the child elements of one name ("add", "site", ...) of a configuration element.
    /// </summary>
    public class ConfigurationElementCollectionBase<T> : ConfigurationElement, IEnumerable<T> where T : ConfigurationElement
    {
        private readonly string mItemName;
        private readonly Func<XmlElement, T> mCreate;

        internal ConfigurationElementCollectionBase(XmlElement element, string itemName, Func<XmlElement, T> create)
            : base(element)
        {
            mItemName = itemName;
            mCreate = create;
        }

        private List<XmlElement> Items
        {
            get
            {
                List<XmlElement> items = new List<XmlElement>();
                foreach (XmlNode node in Element.ChildNodes)
                {
                    if ((node is XmlElement item) && (item.Name == mItemName))
                    {
                        items.Add(item);
                    }
                }

                return items;
            }
        }

        /// <summary>
        /// Number of items.
        /// </summary>
        public int Count => Items.Count;

        /// <summary>
        /// Item at the index.
        /// </summary>
        public T this[int index] => mCreate(Items[index]);

        /// <summary>
        /// Removes the item at the index.
        /// </summary>
        public void RemoveAt(int index)
        {
            Element.RemoveChild(Items[index]);
        }

        /// <summary>
        /// Removes the item.
        /// </summary>
        public void Remove(T item)
        {
            Element.RemoveChild(item.Element);
        }

        /// <summary>
        /// Returns the first item whose attribute has the value (case-insensitive), or null.
        /// </summary>
        internal T Find(string attributeName, string value)
        {
            XmlElement item = Items.Find(e => String.Equals(e.GetAttribute(attributeName), value, StringComparison.OrdinalIgnoreCase));
            return (item != null) ? mCreate(item) : null;
        }

        /// <summary>
        /// Appends a new item with the given attributes.
        /// </summary>
        internal T AddItem(params string[] attributes)
        {
            XmlElement item = Element.OwnerDocument.CreateElement(mItemName);
            for (int i = 0; i < attributes.Length; i += 2)
            {
                item.SetAttribute(attributes[i], attributes[i + 1]);
            }

            Element.AppendChild(item);
            return mCreate(item);
        }

        /// <inheritdoc />
        public IEnumerator<T> GetEnumerator()
        {
            foreach (XmlElement item in Items)
            {
                yield return mCreate(item);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }


    /// <summary>
    /// Collection of the "add" elements of a section.
    /// </summary>
    public class ConfigurationElementCollection : ConfigurationElementCollectionBase<ConfigurationElement>
    {
        internal ConfigurationElementCollection(XmlElement element)
            : base(element, "add", e => new ConfigurationElement(e))
        {
        }
    }


    /// <summary>
    /// A configuration section such as system.webServer/security/isapiCgiRestriction.
    /// </summary>
    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XmlElement element)
            : base(element)
        {
        }

        /// <summary>
        /// Returns the collection of the section's "add" elements.
        /// </summary>
        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Element);
        }
    }


    /// <summary>
    /// The configuration file.
    /// </summary>
    public class Configuration
    {
        private readonly XmlDocument mDocument;

        internal Configuration(XmlDocument document)
        {
            mDocument = document;
        }

        /// <summary>
        /// Returns the section of the path (names separated by '/'), created in memory when missing.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath)
        {
            ConfigurationElement current = new ConfigurationElement(mDocument.DocumentElement);
            foreach (string name in sectionPath.Split('/'))
            {
                current = new ConfigurationElement(current.GetOrCreateChild(name));
            }

            return new ConfigurationSection(current.Element);
        }
    }
}
