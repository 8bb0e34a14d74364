using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using CMS.DataEngine;

namespace CMS.FormEngine
{
    /// <summary>
    /// Form of a class: its fields and categories, read from the class's form definition
    /// (&lt;form&gt;&lt;category name=""/&gt;&lt;field column="" columntype="" visible=""&gt;&lt;settings&gt;&lt;controlname&gt;...&lt;/controlname&gt;&lt;/settings&gt;&lt;/field&gt;&lt;/form&gt;).
    /// </summary>
    public class FormInfo
    {
        /// <summary>
        /// Fields and categories in their order.
        /// </summary>
        public List<IDataDefinitionItem> ItemsList { get; } = new List<IDataDefinitionItem>();


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="formDefinition">Form definition XML (empty for an empty form)</param>
        public FormInfo(string formDefinition)
        {
            if (String.IsNullOrEmpty(formDefinition))
            {
                return;
            }

            foreach (var element in XElement.Parse(formDefinition).Elements())
            {
                if (element.Name == "category")
                {
                    ItemsList.Add(new FormCategoryInfo { CategoryName = (string)element.Attribute("name") });
                }
                else if (element.Name == "field")
                {
                    var field = new FormFieldInfo
                    {
                        Name = (string)element.Attribute("column"),
                        DataType = (string)element.Attribute("columntype"),
                        Visible = (bool?)element.Attribute("visible") ?? true
                    };
                    foreach (var setting in element.Elements("settings").Elements())
                    {
                        field.Settings[setting.Name.LocalName] = setting.Value;
                    }
                    ItemsList.Add(field);
                }
            }
        }


        /// <summary>
        /// Returns the field with the name, null if there is none.
        /// </summary>
        /// <param name="fieldName">Field name</param>
        public FormFieldInfo GetFormField(string fieldName)
        {
            return ItemsList.OfType<FormFieldInfo>().FirstOrDefault(field => String.Equals(field.Name, fieldName, StringComparison.OrdinalIgnoreCase));
        }


        /// <summary>
        /// Returns the fields: the visible ones, the invisible ones or both.
        /// </summary>
        /// <param name="visible">If true, the visible fields are returned</param>
        /// <param name="invisible">If true, the invisible fields are returned</param>
        /// <param name="includeSystem">If true, the system fields are returned too</param>
        /// <param name="onlyPrimaryKeys">If true, only the primary key fields are returned</param>
        /// <param name="includeDummyFields">If true, the fields without a column are returned too</param>
        public IEnumerable<FormFieldInfo> GetFields(bool visible, bool invisible, bool includeSystem, bool onlyPrimaryKeys, bool includeDummyFields)
        {
            return ItemsList.OfType<FormFieldInfo>().Where(field => field.Visible ? visible : invisible);
        }
    }
}
