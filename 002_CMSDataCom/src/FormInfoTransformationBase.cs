using System;
using System.Collections.Generic;

using CMS.DataEngine;
using CMS.FormEngine;
using CMS.Helpers;

namespace CMS.DataCom
{
    /// <summary>
    /// Base class for form info transformation.
    /// </summary>
    /// <seealso cref="AccountFormInfoTransformation"/>
    /// <seealso cref="ContactFormInfoTransformation"/>
    public abstract class FormInfoTransformationBase
    {
        /// <summary>
        /// Transforms given form info for DataCom module.
        /// </summary>
        /// <param name="formInfo">FormInfo to transform</param>
        public abstract void Execute(FormInfo formInfo);

        /// <summary>
        /// Updates system form field.
        /// </summary>
        /// <param name="formField">Form field</param>
        /// <param name="caption">Form field caption</param>
        /// <param name="controlName">Control name</param>
        /// <seealso cref="FormFieldControlTypeEnum.SystemControl"/>
        protected void UpdateSystemFormField(FormFieldInfo formField, string caption, string controlName)
        {
            formField.SetPropertyValue(FormFieldPropertyEnum.FieldCaption, caption);
            formField.Settings.Clear();
            formField.Settings["controlname"] = controlName;
        }

        /// <summary>
        /// Updates system form field using countryselector control.
        /// </summary>
        /// <param name="formField">Form field</param>
        /// <param name="caption">Form field caption</param>
        /// <param name="returnType">String representation of the country selector return type</param>
        protected void UpdateCountrySystemFormField(FormFieldInfo formField, string caption, string returnType)
        {
            UpdateSystemFormField(formField, caption, "countryselector");
            formField.Settings["ReturnType"] = returnType;
        }

        /// <summary>
        /// Updates system form field using htmlareacontrol control.
        /// </summary>
        /// <param name="formField">Form field</param>
        /// <param name="caption">Form field caption</param>
        protected void UpdateHtmlSystemFormField(FormFieldInfo formField, string caption)
        {
            UpdateSystemFormField(formField, caption, "htmlareacontrol");
            formField.Settings["Dialogs_Content_Hide"] = "False";
            formField.Settings["Autoresize_Hashtable"] = "True";
            formField.Settings["ToolbarSet"] = "Basic";
            formField.Settings["MediaDialogConfiguration"] = "True";
            formField.Settings["Width"] = "450";
        }

        /// <summary>
        /// Updates system form field using account/contact status selector control.
        /// </summary>
        /// <param name="formField">Form field</param>
        /// <param name="caption">Form field caption</param>
        /// <param name="controlName">Control name (i.e. accountstatusselector or contactstatusselector)</param>
        protected void UpdateStatusSelectorSystemFormField(FormFieldInfo formField, string caption, string controlName)
        {
            UpdateSystemFormField(formField, caption, controlName);
            formField.Settings["AllowAllItem"] = "False";
            formField.Settings["DisplaySiteOrGlobal"] = "False";
        }

        /// <summary>
        /// Transforms FormInfo by removing fields that are not handled by DataCom.
        /// It also removes form categories that became empty after removal of fields.
        /// </summary>
        /// <param name="formInfo">Form info to transform</param>
        /// <param name="excludedFieldNames">Set of form field names that are not handled by DataCom</param>
        protected void TransformFormInfo(FormInfo formInfo, HashSet<string> excludedFieldNames)
        {
            var items = new List<IDataDefinitionItem>(formInfo.ItemsList.Count);

            IDataDefinitionItem currentCategory = null;
            foreach (var item in formInfo.ItemsList)
            {
                if (item is FormCategoryInfo)
                {
                    currentCategory = item;
                }
                else if (item is FormFieldInfo)
                {
                    var formField = item as FormFieldInfo;
                    if (!excludedFieldNames.Contains(formField.Name))
                    {
                        if (currentCategory != null)
                        {
                            items.Add(currentCategory);
                            currentCategory = null;
                        }
                        items.Add(formField);
                    }
                }
            }

            formInfo.ItemsList.Clear();
            formInfo.ItemsList.AddRange(items);
        }

        /// <summary>
        /// Sets up country selectors.
        /// </summary>
        /// <param name="formInfo">Form info with country temporary form fields</param>
        protected void SetupCountrySelectors(FormInfo formInfo)
        {
            foreach (var item in formInfo.ItemsList)
            {
                var field1 = item as FormFieldInfo;
                if (field1 != null && IsDependentStateField(field1, formInfo))
                {
                    var countryFieldName = field1.Name.Replace("State", "Country");
                    var field2 = formInfo.GetFormField(countryFieldName);
                    field2.Settings["DataCom.StateField"] = field1;
                    field2.Settings["DataCom.StateFieldName"] = field1.Name;
                    field1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Checks to see if given form field is a state field dependent on a country selector.
        /// </summary>
        /// <param name="fieldInfo">Temporary field to check</param>
        /// <param name="formInfo">Form info</param>
        /// <returns>True, if given field is dependent on a country selector, false if it is not.</returns>
        protected bool IsDependentStateField(FormFieldInfo fieldInfo, FormInfo formInfo)
        {
            if (fieldInfo.DataType == "integer" && fieldInfo.Name.Contains("State"))
            {
                var countryFieldName = fieldInfo.Name.Replace("State", "Country");
                var countrySelector = formInfo.GetFormField(countryFieldName);
                if (countrySelector != null && countrySelector.DataType == "integer")
                {
                    int returnType = ValidationHelper.GetInteger(countrySelector.Settings["ReturnType"], 0);
                    string controlName = countrySelector.Settings["controlname"] as string;
                    if (countrySelector.FieldType == FormFieldControlTypeEnum.SystemControl
                        && controlName == "countryselector"
                        && returnType == 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
