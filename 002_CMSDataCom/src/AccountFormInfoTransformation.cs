/*
 * Reshapes an account form definition for the DataCom module. TransformFormInfo first removes the
 * excluded fields, and any category left with no field after it. Each remaining known account
 * field then gets a localized caption macro and a system control. Finally, country selectors are
 * linked to their state fields. This order is required: the loop must see only the kept fields,
 * and SetupCountrySelectors recognizes country fields only by the control settings that the loop
 * writes.
 */
using System.Collections.Generic;

using CMS.FormEngine;

namespace CMS.DataCom
{
    /// <summary>
    /// Transformation of account form info for DataCom.
    /// </summary>
    public sealed class AccountFormInfoTransformation : FormInfoTransformationBase
    {
        /// <summary>
        /// Field names removed from the form before any control setup, matched with the default
        /// case-sensitive string comparer of HashSet.
        /// </summary>
        private HashSet<string> mExcludedFieldNames = new HashSet<string>
        {
            "AccountID",
            "AccountPrimaryContactID",
            "AccountSecondaryContactID",
            "AccountOwnerUserID",
            "AccountSubsidiaryOfID",
            "AccountGUID",
            "AccountLastModified",
            "AccountCreated",
            "AccountStatusID",
        };

        /// <summary>
        /// Transforms form info data type to proper control types by DataCom module.
        /// </summary>
        /// <param name="formInfo">FormInfo to transform</param>
        public override void Execute(FormInfo formInfo)
        {
            // Must run before the loop. It rebuilds ItemsList, so the loop visits only kept fields
            // and the categories that still head at least one of them.
            TransformFormInfo(formInfo, mExcludedFieldNames);

            foreach (var item in formInfo.ItemsList)
            {
                // Categories and other non-field items fail this cast and are skipped.
                var formField = item as FormFieldInfo;
                if (formField != null)
                {
                    switch (formField.Name)
                    {
                        case "AccountName":
                            UpdateSystemFormField(formField, "{$om.account.name$}", "textboxcontrol");
                            break;
                        case "AccountAddress1":
                            UpdateSystemFormField(formField, "{$om.account.address1$}", "textboxcontrol");
                            break;
                        case "AccountAddress2":
                            UpdateSystemFormField(formField, "{$om.account.address2$}", "textboxcontrol");
                            break;
                        case "AccountCity":
                            UpdateSystemFormField(formField, "{$general.city$}", "textboxcontrol");
                            break;
                        case "AccountZIP":
                            UpdateSystemFormField(formField, "{$general.zip$}", "textboxcontrol");
                            break;
                        case "AccountCountryID":
                            // ReturnType "1" is one of the conditions IsDependentStateField checks
                            // before it pairs this selector with an integer field whose name has
                            // State in place of Country.
                            UpdateCountrySystemFormField(formField, "{$general.country$}", "1");
                            break;
                        case "AccountWebSite":
                            UpdateSystemFormField(formField, "{$om.account.url$}", "textboxcontrol");
                            break;
                        case "AccountPhone":
                            UpdateSystemFormField(formField, "{$general.phone$}", "textboxcontrol");
                            break;
                        case "AccountEmail":
                            UpdateSystemFormField(formField, "{$general.email$}", "textboxcontrol");
                            break;
                        case "AccountFax":
                            UpdateSystemFormField(formField, "{$general.fax$}", "textboxcontrol");
                            break;
                        case "AccountStatusID":
                            UpdateStatusSelectorSystemFormField(formField, "{$om.accountstatus$}", "accountstatusselector");
                            break;
                        case "AccountNotes":
                            UpdateHtmlSystemFormField(formField, "{$om.account.notes$}");
                            break;
                        // Fields without a case keep their existing caption and settings
                        // untouched.
                        default: continue;
                    }
                }
            }

            // Must run after the switch, because it detects country selectors by the
            // "countryselector" control name and ReturnType 1 set above. A matching state field is
            // hidden and attached to the country field's settings.
            SetupCountrySelectors(formInfo);
        }
    }
}
