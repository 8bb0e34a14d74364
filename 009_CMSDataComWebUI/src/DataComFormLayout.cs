/*
 * Builds the control tree of a DataComForm. When an entity is present, a header comes first: its
 * last-modified date, plus for a contact either an owned notice or a buy button. Each visible
 * field then gets form-group markup holding its label, editor and error label. Fields mapped to an
 * entity attribute also get a checkbox item in DataComForm.Items, which the form initializes on
 * PreRender and uses when merging entity values. Country fields marked with the DataCom.StateField
 * setting get their selector preset from the form data.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;

using CMS.FormEngine;
using CMS.FormEngine.Web.UI;
using CMS.Helpers;
using CMS.Base;
using CMS.Base.Web.UI;
using CMS.Globalization;

using TextBox = System.Web.UI.WebControls.TextBox;
using Literal = System.Web.UI.WebControls.Literal;

namespace CMS.DataCom.Web.UI
{
    #region "DataComFormLayout class"

    /// <summary>
    /// DataCom form layout.
    /// </summary>
    public class DataComFormLayout : AbstractLayout
    {
        #region "Members"

        /// <summary>
        /// DataCom form.
        /// </summary>
        private readonly DataComForm mDataComForm;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataComFormLayout(DataComForm form)
            : base(form)
        {
            mDataComForm = form;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Loads current layout.
        /// </summary>
        public override void LoadLayout()
        {
            // Wrapper div for the whole layout, closed by the last statement of this method.
            AddControlToPanel(new LiteralControl("<div class='form-horizontal data-com-mapping'>"));

            if (mDataComForm.Entity != null)
            {
                AddControlToPanel(new LiteralControl(String.Format("<h4>{0}</h4>", HTMLHelper.HTMLEncode(ResHelper.GetString("datacom.datacomhas")))));

                Contact contact = mDataComForm.Entity as Contact;
                if (contact != null)
                {
                    AddControlToPanel(new LiteralControl("<p>"));
                    if (contact.LastModificationDateTime != null)
                    {
                        AddControlToPanel(CreateLastModifiedLiteral(contact.LastModificationDateTime.Value));
                        AddControlToPanel(new LiteralControl("<br /><br />"));
                    }
                    // Owned is nullable, so a missing value counts as not owned and can lead to
                    // the buy button.
                    if ((contact.Owned != null) && contact.Owned.Value)
                    {
                        LocalizedLiteral label = new LocalizedLiteral
                        {
                            EnableViewState = false,
                            ResourceString = "datacom.contactowned",
                        };
                        AddControlToPanel(label);
                    }
                    else if (mDataComForm.BuyContactEnabled)
                    {
                        LocalizedButton buyButton = CreateBuyContactButton(contact);
                        AddControlToPanel(buyButton);
                        // The button gets a client script that first makes a server callback to
                        // the form and then opens the buy dialog.
                        InitializeBuyContactButton(buyButton);
                    }
                    AddControlToPanel(new LiteralControl("</p>"));
                }
                else
                {
                    Company account = mDataComForm.Entity as Company;
                    if (account != null)
                    {
                        // The paragraph is emitted only when a date exists, so an account without
                        // one adds no empty paragraph.
                        if (account.LastModificationDateTime != null)
                        {
                            AddControlToPanel(new LiteralControl("<p>"));
                            if (account.LastModificationDateTime != null)
                            {
                                AddControlToPanel(CreateLastModifiedLiteral(account.LastModificationDateTime.Value));
                            }
                            AddControlToPanel(new LiteralControl("</p>"));
                        }
                    }
                } 
            }

            // Fields without labels
            string[] doNotWrapIntoFormGroup = new[] {"ContactNotes", "AccountNotes"};

            // Add all fields
            foreach (var field in mDataComForm.FormInformation.GetFields(true, false, true, false, true))
            {
                // True for every field except ContactNotes and AccountNotes, compared
                // case-insensitively. Those true fields get the extra inline wrapper div opened
                // below and closed after the error label.
                bool withoutLabel = !doNotWrapIntoFormGroup.Any(specialField => specialField.Equals(field.Name, StringComparison.OrdinalIgnoreCase));

                // Add new row
                AddControlToPanel(new LiteralControl("<div class='form-group'><div class='editing-form-label-cell'>"), field);

                // Add label
                CreateFieldLabel(field, true).CssClass += " control-label";

                AddControlToPanel(new LiteralControl("</div><div class='editing-form-value-cell'>"), field);

                if (withoutLabel)
                {
                    AddControlToPanel(new LiteralControl("<div class='control-group-inline-forced'>"), field);
                }

                // Add field
                AddControlToPanel(CreateEditingFormControl(field), field);

                // Runs after the editing control is added, so the field's checkbox lands in the
                // panel right after its editor.
                CreateFormItem(field);

                // Add error label
                CreateErrorLabel(field);

                if (withoutLabel)
                {
                    AddControlToPanel(new LiteralControl("</div>"), field);
                }

                AddControlToPanel(new LiteralControl("</div></div>"), field);

                // Needs the editing control created above, because the selector is read from
                // FieldEditingControls by field name.
                if (field.Settings.ContainsKey("DataCom.StateField"))
                {
                    var control = mDataComForm.FieldEditingControls[field.Name];
                    InitializeCountrySelector(control.NestedControl, field);
                }
            }
            AddControlToPanel(new LiteralControl("</div>"));
        }


        /// <summary>
        /// Creates a BUY CONTACT button.
        /// </summary>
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
        /// Initializes the BUY CONTACT button.
        /// </summary>
        protected void InitializeBuyContactButton(LocalizedButton button)
        {
            string parameters = UrlResolver.ResolveUrl("~/CMSModules/ContactManagement/Pages/Tools/DataCom/BuyContact.aspx", true, false);
            // pid ties the dialog to the window-storage entry that the form's RaiseCallbackEvent
            // fills under the same ParametersIdentifier.
            string url = String.Format("{0}?pid={1}", parameters, mDataComForm.ParametersIdentifier);

            // Doubled braces are literal braces in String.Format. The URL gets a hash of itself as
            // a parameter before it is inserted into the script.
            string script = String.Format("function DataCom_BuyContact (arg, context) {{ modalDialog('{0}', 'BuyContact', '700', '400', null); return false; }}",
                URLHelper.AddParameterToUrl(url, "hash", QueryHelper.GetHash(url)));

            // Register on client
            ScriptHelper.RegisterClientScriptBlock(mDataComForm, mDataComForm.GetType(), "DataCom_BuyContact", script, true);

            // The callback carries a null argument. Its server side stores the serialized contact
            // and the site ID. When it returns, the client function DataCom_BuyContact opens the
            // modal. "return false" stops the button from posting back.
            button.OnClientClick = String.Format("{0}; return false;", 
                mDataComForm.Page.ClientScript.GetCallbackEventReference(mDataComForm, null, "DataCom_BuyContact", null));
        }


        /// <summary>
        /// Creates LAST MODIFIED label.
        /// </summary>
        protected Literal CreateLastModifiedLiteral(DateTime value)
        {
            // Requires EntityAttributeFormatter to be set whenever the entity has a modification
            // date.
            string formattedValue = mDataComForm.EntityAttributeFormatter.Format(value);

            Literal retval = new Literal
            {
                Text = HTMLHelper.HTMLEncode(ResHelper.GetStringFormat("datacom.lastmodified", formattedValue)),
                EnableViewState = false,
            };
            return retval;
        }


        /// <summary>
        /// Initializes the specified country selector adapter.
        /// </summary>
        private void InitializeCountrySelector(Control innerControl, FormFieldInfo field)
        {
            // State column name is derived by replacing every "Country" in the field name, e.g.
            // "ContactCountryID" becomes "ContactStateID". DataComForm.SaveControlValue uses the
            // same rule when it saves.
            string stateColumnName = field.Name.Replace("Country", "State");
            var selector = new CountrySelectorAdapter(innerControl);
            // Data holds IDs. A missing or non-numeric value becomes 0 before the lookup.
            var country = CountryInfoProvider.GetCountryInfo(ValidationHelper.GetInteger(mDataComForm.Data.GetValue(field.Name), 0));
            var state = StateInfoProvider.GetStateInfo(ValidationHelper.GetInteger(mDataComForm.Data.GetValue(stateColumnName), 0));

            // If no country or state is found, the selector gets an empty name.
            selector.CountryName = (country != null) ? country.CountryName : String.Empty;
            // Setting an empty state name hides the states placeholder and stops processing of the
            // state selector. A non-empty name shows it again.
            selector.StateName = (state != null) ? state.StateName : String.Empty;
        }


        /// <summary>
        /// Creates item for the specified field info object.
        /// </summary>
        /// <param name="fieldInfo">Field info.</param>
        private void CreateFormItem(FormFieldInfo fieldInfo)
        {
            // Without an entity no items are created, so Items stays empty and nothing is merged.
            if (mDataComForm.Entity != null)
            {
                // Each lookup in this chain may yield null. Any null skips the field, leaving it
                // without a checkbox.
                EntityMappingItem entityMappingItem = mDataComForm.EntityMapping.GetItem(fieldInfo.Name);
                if (entityMappingItem != null)
                {
                    EntityAttributeInfo entityAttributeInfo = mDataComForm.EntityInfo.GetAttributeInfo(entityMappingItem.EntityAttributeName);
                    if (entityAttributeInfo != null)
                    {
                        EntityAttributeMapperBase mapper = mDataComForm.EntityAttributeMapperFactory.CreateEntityAttributeMapper(entityAttributeInfo.Name, mDataComForm.EntityInfo);
                        if (mapper != null)
                        {
                            DataComFormItem item = new DataComFormItem
                            {
                                FieldInfo = fieldInfo,
                                EntityAttributeInfo = entityAttributeInfo,
                                EntityAttributeMapper = mapper,
                                CheckboxControl = CreateDataComCheckbox(fieldInfo),
                                EntityAttributeFormatter = mDataComForm.EntityAttributeFormatter
                            };
                            // Dictionary.Add throws on a duplicate field name.
                            mDataComForm.Items.Add(fieldInfo.Name, item);
                            // Added straight to FormPanel rather than through AddControlToPanel,
                            // so it is not tied to the field the way the other controls are.
                            FormPanel.Controls.Add(item.CheckboxControl);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates checkbox.
        /// </summary>
        private CMSCheckBox CreateDataComCheckbox(FormFieldInfo fieldInfo)
        {
            // The ID is the field name plus "_dcc", e.g. "ContactFirstName_dcc", so each field's
            // checkbox gets a stable, distinct ID.
            var checkbox = new CMSCheckBox()
            {
                ID = fieldInfo.Name + "_dcc",
                EnableViewState = false,
            };
            return checkbox;
        }

        #endregion
    }

    #endregion
}
