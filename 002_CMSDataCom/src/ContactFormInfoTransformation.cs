/*
 * Reshapes a contact form definition for the DataCom module, in three steps. TransformFormInfo
 * drops the excluded fields and any category they leave empty. The switch gives each known contact
 * field a localized caption macro and a system control, such as a textbox, calendar, gender
 * selector, status selector, HTML area or country selector. SetupCountrySelectors then pairs
 * country selectors with their state fields. The steps must stay in this order: the switch should
 * see only kept fields, and the country pairing depends on the control name and ReturnType that
 * the switch sets.
 */
using System.Collections.Generic;

using CMS.FormEngine;

namespace CMS.DataCom
{
    /// <summary>
    /// Transformation of contact form info for DataCom.
    /// </summary>
    public sealed class ContactFormInfoTransformation : FormInfoTransformationBase
    {
        /// <summary>
        /// Fields removed before control setup, compared case-sensitively. ContactStatusID is not
        /// listed here, so it survives and receives the status selector below.
        /// </summary>
        private HashSet<string> mExcludedFieldNames = new HashSet<string>
        {
            "ContactID",
            "ContactCampaign",
            "ContactOwnerUserID",
            "ContactMonitored",
            "ContactGUID",
            "ContactLastModified",
            "ContactCreated",
            "ContactBounces"
        };

        /// <summary>
        /// Transforms form info data type to proper control types by DataCom module.
        /// </summary>
        /// <param name="formInfo">FormInfo to transform</param>
        public override void Execute(FormInfo formInfo)
        {
            // Rebuilds ItemsList in place, so the loop below iterates only the retained fields and
            // categories.
            TransformFormInfo(formInfo, mExcludedFieldNames);

            foreach (var item in formInfo.ItemsList)
            {
                // Category items fail the cast and are left as they are.
                var formField = item as FormFieldInfo;
                if (formField != null)
                {
                    switch (formField.Name)
                    {
                        case "ContactFirstName":
                            UpdateSystemFormField(formField, "{$om.contact.firstname$}", "textboxcontrol");
                            break;
                        case "ContactMiddleName":
                            UpdateSystemFormField(formField, "{$om.contact.middlename$}", "textboxcontrol");
                            break;
                        case "ContactLastName":
                            UpdateSystemFormField(formField, "{$om.contact.lastname$}", "textboxcontrol");
                            break;
                        case "ContactJobTitle":
                            UpdateSystemFormField(formField, "{$om.contact.jobtitle$}", "textboxcontrol");
                            break;
                        case "ContactAddress1":
                            UpdateSystemFormField(formField, "{$om.contact.address1$}", "textboxcontrol");
                            break;
                        case "ContactCity":
                            UpdateSystemFormField(formField, "{$general.city$}", "textboxcontrol");
                            break;
                        case "ContactZIP":
                            UpdateSystemFormField(formField, "{$general.zip$}", "textboxcontrol");
                            break;
                        case "ContactCountryID":
                            // ReturnType "1" marks this selector as one that IsDependentStateField
                            // will accept when looking for a matching integer State field.
                            UpdateCountrySystemFormField(formField, "{$general.country$}", "1");
                            break;
                        case "ContactMobilePhone":
                            UpdateSystemFormField(formField, "{$om.contact.mobilephone$}", "textboxcontrol");
                            break;
                        case "ContactBusinessPhone":
                            UpdateSystemFormField(formField, "{$om.contact.businessphone$}", "textboxcontrol");
                            break;
                        case "ContactEmail":
                            UpdateSystemFormField(formField, "{$general.email$}", "textboxcontrol");
                            break;
                        case "ContactBirthday":
                            // Uses the calendar control instead of a textbox for the birthday
                            // value.
                            UpdateSystemFormField(formField, "{$om.contact.birthday$}", "calendarcontrol");
                            break;
                        case "ContactGender":
                            UpdateSystemFormField(formField, "{$om.contact.gender$}", "genderselector");
                            break;
                        case "ContactStatusID":
                            // Also turns off AllowAllItem and DisplaySiteOrGlobal, through the
                            // base helper.
                            UpdateStatusSelectorSystemFormField(formField, "{$om.contactstatus$}", "contactstatusselector");
                            break;
                        case "ContactNotes":
                            // Besides the caption, the HTML helper sets toolbar, width and dialog
                            // settings.
                            UpdateHtmlSystemFormField(formField, "{$om.contact.notes$}");
                            break;
                        case "ContactCompanyName":
                            UpdateSystemFormField(formField, "{$om.contact.companyname$}", "textboxcontrol");
                            break;
                        // Unlisted fields keep their existing caption and settings.
                        default: continue;
                    }
                }
            }

            // Must come after the switch, which writes the controlname and ReturnType values this
            // step tests for.
            SetupCountrySelectors(formInfo);
        }
    }
}
