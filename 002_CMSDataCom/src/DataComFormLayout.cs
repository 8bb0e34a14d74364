/*
 * Builds the markup of a DataComForm. A header section describes the DataCom entity: for a
 * contact, its last-modified date plus either an owned notice or a Buy contact button; for a
 * company, only its last-modified date. Each field then gets a Bootstrap-style label and value row
 * holding the editing control, a DataCom checkbox and the error label. CreateFormItem fills the
 * form's Items dictionary, which the form later initializes in OnPreRender and reads when merging
 * values. Country selector fields marked with DataCom.StateField get their names loaded from the
 * stored country and state IDs.
 */
using System;
using System.Linq; 
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.DataEngine;
using CMS.ExtendedControls;
using CMS.FormControls;
using CMS.FormEngine;
using CMS.Helpers;
using CMS.Globalization;

namespace CMS.DataCom
{
    /// <summary>
    /// Layout used by DataCom to render DataComForm.
    /// </summary>
    public class DataComFormLayout : AbstractLayout
    {
        #region "Variables"

        /// <summary>
        /// Kept as DataComForm rather than the base form type so the layout can read Entity,
        /// EntityMapping, Items, the formatter and the other DataCom members.
        /// </summary>
        private readonly DataComForm mDataComForm;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="form">Parent form.</param>
        public DataComFormLayout(DataComForm form)
            : base(form)
        {
            mDataComForm = form;
        }

        #endregion


        #region "Methods"


        /// <summary>
        /// Creates Bootstrap looking Form Layout which contains additional form bar with mapping information.
        /// </summary>
        public override void LoadLayout()
        {
            // Opens the wrapper div that the final literal closes, so the two must stay paired.
            AddControlToPanel(new LiteralControl("<div class='form-horizontal data-com-mapping'>"));

            if (mDataComForm.Entity != null)
            {
                AddControlToPanel(new LiteralControl(string.Format("<h4>{0}</h4>", HTMLHelper.HTMLEncode(ResHelper.GetString("datacom.datacomhas", null, true)))));

                var contact = mDataComForm.Entity as Contact;
                if (contact != null)
                {
                    AddControlToPanel(new LiteralControl("<p>"));

                    // The date line and its spacing appear only when the contact reports a
                    // modification date.
                    if (contact.LastModificationDateTime != null)
                    {
                        AddControlToPanel(CreateLastModifiedLiteral(contact.LastModificationDateTime.Value));
                        AddControlToPanel(new LiteralControl("<br /><br />"));
                    }

                    // Owned is nullable, and null counts as not owned, so the buy button can still
                    // appear.
                    if (contact.Owned != null && contact.Owned.Value)
                    {
                        LocalizedLiteral literal = new LocalizedLiteral
                        {
                            EnableViewState = false,
                            ResourceString = "datacom.contactowned"
                        };
                        AddControlToPanel(literal);
                    }
                    else
                    {
                        if (mDataComForm.BuyContactEnabled)
                        {
                            var button = CreateBuyContactButton(contact);

                            AddControlToPanel(button);

                            // Registers the client script and sets OnClientClick on the button
                            // after it has been added to the panel.
                            InitializeBuyContactButton(button);
                        }
                    }

                    AddControlToPanel(new LiteralControl("</p>"));
                }
                else
                {
                    var company = mDataComForm.Entity as Company;
                    if (company != null)
                    {
                        // The paragraph is emitted only when a date exists, so no empty paragraph
                        // is rendered for a company without one.
                        if (company.LastModificationDateTime != null)
                        {
                            AddControlToPanel(new LiteralControl("<p>"));

                            if (company.LastModificationDateTime != null)
                            {
                                AddControlToPanel(CreateLastModifiedLiteral(company.LastModificationDateTime.Value));
                            }

                            AddControlToPanel(new LiteralControl("</p>"));
                        }
                    }
                }
            }

            // Note fields skip the inline group wrapper. The match ignores case, so a field named
            // "contactnotes" is also treated as a note field.
            var ignoredAttributes = new[] { "ContactNotes", "AccountNotes" };
            foreach (var field in FormInformation.GetFields(true, false, true, false, true))
            {
                var fieldName = field.Name;
                var isRegularField = !ignoredAttributes.Any(specialField => specialField.ToLower() == fieldName.ToLower());

                AddControlToPanel(new LiteralControl("<div class='form-group'><div class='editing-form-label-cell'>"), field);
                
                // Creates the label
                CreateFieldLabel(field, true).CssClass += " control-label";

                AddControlToPanel(new LiteralControl("</div><div class='editing-form-value-cell'>"), field);
                
                if (isRegularField)
                {
                    AddControlToPanel(new LiteralControl("<div class='control-group-inline-forced'>"), field);
                }

                // Creates the control
                AddControlToPanel(CreateEditingFormControl(field), field);

                // Creates the DataCom item for the field
                CreateFormItem(field);

                // Creates the error validation message
                CreateErrorLabel(field);

                if (isRegularField)
                {
                    AddControlToPanel(new LiteralControl("</div>"), field);
                }

                AddControlToPanel(new LiteralControl("</div></div>"), field);

                // Ensure proper behavior of country selectors
                if (field.Settings.ContainsKey("DataCom.StateField"))
                {
                    // Looked up after CreateEditingFormControl has run for this field, so the
                    // entry exists. The selector is filled from mDataComForm.Data, which must
                    // already be loaded.
                    var control = mDataComForm.FieldEditingControls[field.Name];
                    InitializeCountrySelector(control.NestedControl, field);
                }
            }

            AddControlToPanel(new LiteralControl("</div>"));
        }


        /// <summary>
        /// Creates locaized Buy contact button
        /// </summary>
        /// <returns>Buy contact button</returns>
        protected LocalizedButton CreateBuyContactButton(Contact contact)
        {
            LocalizedButton button = new LocalizedButton
            {
                EnableViewState = false,
                ResourceString = "datacom.buycontact",
                CssClass = "LongButton"
            };

            return button;
        }


        /// <summary>
        /// Initializes Buy contact button.
        /// </summary>
        /// <param name="button">The button.</param>
        protected void InitializeBuyContactButton(LocalizedButton button)
        {
            // The dialog page receives only the parameters identifier in the URL. The contact data
            // itself reaches it through WindowHelper during the callback.
            string buyContactUrl = URLHelper.ResolveUrl("~/CMSModules/ContactManagement/Pages/Tools/DataCom/BuyContact.aspx", true);

            string url = string.Format("{0}?pid={1}", buyContactUrl, mDataComForm.ParametersIdentifier);

            // The hash of the URL is appended as a query parameter. The script defines
            // DataCom_BuyContact, the client function run when the callback returns, which opens
            // the page in a 700 by 400 modal dialog.
            string script = String.Format("function DataCom_BuyContact (arg, context) {{ modalDialog('{0}', 'BuyContact', '700', '400', null); return false; }}", URLHelper.AddParameterToUrl(url, "hash", QueryHelper.GetHash(url)));

            ScriptHelper.RegisterClientScriptBlock(mDataComForm, mDataComForm.GetType(), "DataCom_BuyContact", script, true);

            // Clicking the button makes a client callback to the form, whose RaiseCallbackEvent
            // stores the serialized contact and the site ID under ParametersIdentifier.
            // DataCom_BuyContact then runs, and the trailing return false stops a postback.
            button.OnClientClick = String.Format("{0}; return false;", mDataComForm.Page.ClientScript.GetCallbackEventReference(mDataComForm, null, "DataCom_BuyContact", null));
        }




        /// <summary>
        /// Creates last modified literal.
        /// </summary>
        protected Literal CreateLastModifiedLiteral(DateTime value)
        {
            // Needs EntityAttributeFormatter to be set on the form, because it is used without a
            // null check.
            string formattedLastModifiedValue = mDataComForm.EntityAttributeFormatter.Format(value);

            var lastModifiedLabel = new Literal
            {
                Text = HTMLHelper.HTMLEncode(ResHelper.GetStringFormat("datacom.lastmodified", formattedLastModifiedValue)),
                EnableViewState = false
            };

            return lastModifiedLabel;
        }


        /// <summary>
        /// Initializes country and state selector.
        /// </summary>
        /// <param name="innerControl">Country selector control.</param>
        /// <param name="field">Form field of the country selector.</param>
        private void InitializeCountrySelector(Control innerControl, FormFieldInfo field)
        {
            // The state column is found by name substitution, so "ContactCountryID" maps to
            // "ContactStateID". Every occurrence of "Country" in the name is replaced.
            var stateColumnName = field.Name.Replace("Country", "State");

            var adapter = new CountrySelectorAdapter(innerControl);
            // Missing or non-numeric stored values become 0 before the lookup. When no country is
            // found, the selector gets an empty name.
            var country = CMS.Globalization.CountryInfoProvider.GetCountryInfo(ValidationHelper.GetInteger(mDataComForm.Data.GetValue(field.Name), 0));
            var state = CMS.Globalization.StateInfoProvider.GetStateInfo(ValidationHelper.GetInteger(mDataComForm.Data.GetValue(stateColumnName), 0));

            adapter.CountryName = country != null ? country.CountryName : string.Empty;
            // Going through the adapter matters here: an empty state name hides the states
            // placeholder and stops the state selector from processing, while a non-empty one
            // shows it.
            adapter.StateName = state != null ? state.StateName : string.Empty;
        }


        /// <summary>
        /// Creates form item.
        /// </summary>
        /// <param name="fieldInfo">FieldInfo</param>
        private void CreateFormItem(FormFieldInfo fieldInfo)
        {
            // Without an entity no items or checkboxes are created, so the form has nothing to
            // merge.
            if (mDataComForm.Entity != null)
            {
                // The field is skipped quietly if the mapping, the attribute or the mapper is
                // missing. Such fields get no checkbox and take no part in merging.
                var item = mDataComForm.EntityMapping.GetItem(fieldInfo.Name);
                if (item != null)
                {
                    var attributeInfo = mDataComForm.EntityInfo.GetAttributeInfo(item.EntityAttributeName);
                    if (attributeInfo != null)
                    {
                        var mapper = mDataComForm.EntityAttributeMapperFactory.CreateEntityAttributeMapper(attributeInfo.Name, mDataComForm.EntityInfo);
                        if (mapper != null)
                        {
                            var mapperItem = new DataComFormItem
                            {
                                FieldInfo = fieldInfo,
                                EntityAttributeInfo = attributeInfo,
                                EntityAttributeMapper = mapper,
                                CheckboxControl = CreateDataComCheckbox(fieldInfo),
                                EntityAttributeFormatter = mDataComForm.EntityAttributeFormatter
                            };
                            // Dictionary.Add throws if the field name is already present, so each
                            // field may create at most one item per layout load.
                            mDataComForm.Items.Add(fieldInfo.Name, mapperItem);

                            // Added straight to FormPanel, so the checkbox sits after the editing
                            // control and before the error label created next.
                            FormPanel.Controls.Add(mapperItem.CheckboxControl);
                        }
                    }
                }
            }
        }


        private CMSCheckBox CreateDataComCheckbox(FormFieldInfo fieldInfo)
        {
            var checkbox = new CMSCheckBox
            {
                ID = fieldInfo.Name + "_dcc",
                EnableViewState = false
            };

            return checkbox;
        }

        #endregion
    }
}
