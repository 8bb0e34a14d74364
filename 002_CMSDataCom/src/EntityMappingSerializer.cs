using System;
using System.Linq;
using System.Xml.Linq;

namespace CMS.DataCom
{
    /// <summary>
    /// The class provides serialization and unserialization of entity mapping
    /// objects to and from external text representations.
    /// </summary>
    public sealed class EntityMappingSerializer
    {
        /// <summary>
        /// Store entity mapping using serialization.
        /// </summary>
        /// <param name="mapping">Entity mapping</param>
        /// <returns>Textual representation of entity mapping (for use with configuration)</returns>
        public string SerializeEntityMapping(EntityMapping mapping)
        {
            var root = new XElement("mapping",
                mapping.Items.Select(x =>
                    new XElement("item",
                        new XAttribute("attribute", x.EntityAttributeName),
                        new XAttribute("field", x.FormFieldName)
                    )
                )
            );

            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Restore entity mapping using unserialization.
        /// </summary>
        /// <param name="content">Textual representation of entity mapping (taken from configuration)</param>
        /// <returns>Entity mapping</returns>
        public EntityMapping UnserializeEntityMapping(string content)
        {
            var root = XElement.Parse(content);
            return new EntityMapping(root.Elements().Select(x => 
                new EntityMappingItem(
                    x.Attribute("attribute").Value, 
                    x.Attribute("field").Value
                )
            ));
        }
    }
}
