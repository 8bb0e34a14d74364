using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Base;
using CMS.Base.Web.UI;
using CMS.FormEngine;
using CMS.FormEngine.Web.UI;
using CMS.Globalization;
using CMS.Helpers;
using CMS.SiteProvider;

namespace CMS.DataCom.Web.UI
{
    #region "DataComForm class"

    /// <summary>
    /// User interface class for the DataCom form. The form displays a set of form fields mapped to 
    /// information from an entity. The user can choose the fields he wants to store.
    /// </summary>
    public class DataComForm : BasicForm, ICallbackEventHandler
    {
        #region "Private members"

        /// <summary>
        /// DataCom items.
        /// </summary>
        private Dictionary<string, DataComFormItem> mItems = new Dictionary<string, DataComFormItem>();

        /// <summary>
        /// Entity.
        /// </summary>
        private object mEntity;

        /// <summary>
        /// The merge hints should be displayed for all fields.
        /// </summary>
        private bool mMergeHint;

        /// <summary>
        /// If values of the selected attributes differ from the form data, a merge notification is 
        /// displayed to the user when the form is rendered.
        /// </summary>
        private string[] mMergeHintAttributes;

        /// <summary>
        /// Value formatter.
        /// </summary>
        private IEntityAttributeFormatter mFormatter;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets a mapping item collection.
        /// </summary>
        /// <value>
        /// A mapping item collection.
        /// </value>
        public Dictionary<string, DataComFormItem> Items
        {
            get
            {
                return mItems;
            }
        }


        /// <summary>
        /// Gets or sets the entity info.
        /// </summary>
        /// <value>
        /// The entity info.
        /// </value>
        public EntityInfo EntityInfo
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the entity mapping.
        /// </summary>
        /// <value>
        /// The entity mapping.
        /// </value>
        public EntityMapping EntityMapping
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the entity attribute mapper factory.
        /// </summary>
        /// <value>
        /// The entity attribute mapper factory.
        /// </value>
        public IEntityAttributeMapperFactory EntityAttributeMapperFactory
        {
            get;
            set;
        }


        /// <summary>
        /// Entity.
        /// </summary>
        public object Entity
        {
            get
            {
                return mEntity;
            }
            set
            {
                mEntity = value;
            }
        }


        /// <summary>
        /// The merge hints should be displayed for all fields.
        /// </summary>
        public bool MergeHint
        {
            get
            {
                return mMergeHint;
            }
            set
            {
                mMergeHint = value;
            }
        }


        /// <summary>
        /// If values of the selected attributes differ from the form data, a merge notification is displayed to the user when the form is rendered.
        /// Null means that the merge notification is applied to all the attributes.
        /// </summary>
        public string[] MergeHintAttributes
        {
            get
            {
                return mMergeHintAttributes;
            }
            set
            {
                mMergeHintAttributes = value;
            }
        }


        /// <summary>
        /// If a contact is not owned, a 'Buy contact' button is displayed. 
        /// </summary>
        /// <value>
        ///   true if 'Buy contact' button should be displayed; otherwise, false.
        /// </value>
        public bool BuyContactEnabled
        {
            get;
            set;
        }


        /// <summary>
        /// Value formatter.
        /// </summary>
        public IEntityAttributeFormatter EntityAttributeFormatter
        {
            get
            {
                return mFormatter;
            }
            set
            {
                mFormatter = value;
            }
        }


        /// <summary>
        /// Gets or sets parameters identifier in the page window storage.
        /// </summary>
        public string ParametersIdentifier
        {
            get
            {
                string retval = ViewState["PID"] as string;
                if (retval == null)
                {
                    retval = Guid.NewGuid().ToString("N");
                    ViewState["PID"] = retval;
                }
                return retval;
            }
            set
            {
                ViewState["PID"] = value;
            }
        }

        #endregion


        #region "Methods"

        /// <exclude />
        public void Restore(IDataContainer data)
        {
            LoadData(data);
        }

        /// <exclude />
        public bool Store()
        {
            Dictionary<string, object> formFieldValues = MergeFormState();
            try
            {
                return SaveData(null, true);
            }
            finally
            {
                RestoreFormState(formFieldValues);
            }
        }

        /// <exclude />
        public bool Validate()
        {
            Dictionary<string, object> formFieldValues = MergeFormState();
            try
            {
                return ValidateData();
            }
            finally
            {
                RestoreFormState(formFieldValues);
            }
        }

        /// <exclude />
        public void Merge()
        {
            MergeFormState();
        }


        /// <summary>
        /// PreRender event handler.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Prepare items
            foreach (var item in mItems.Values)
            {
                item.Initialize(mEntity, FieldEditingControls, mMergeHint, mMergeHintAttributes);
            }

            // Reload country selectors to propagate changes on the mapping page and to display initial states
            if (FormInformation != null)
            {
                foreach (var field in FormInformation.GetFields(true, false, true, false, true))
                {
                    if (field.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var control = FieldEditingControls[field.Name];
                        var selector = new CountrySelectorAdapter(control.NestedControl);
                        selector.Reload();
                    }
                }
            }
        }


        /// <summary>
        /// Initializes the form with the specified <paramref name="data" />.
        /// </summary>
        /// <param name="data">Data to load.</param>
        public override void LoadData(IDataContainer data)
        {
            // Load only once
            if (Data == null)
            {
                base.LoadData(data);
            }
        }


        /// <summary>
        /// Loads default layout.
        /// </summary>
        protected override void LoadDefaultLayout()
        {
            DataComFormLayout layout = new DataComFormLayout(this);
            layout.LoadLayout();
        }


        /// <summary>
        /// Processes the specified submitted value from the form control and stores it in the form's <see cref="BasicForm.Data"/> (usually a form data container) under the specified column name.
        /// </summary>
        /// <param name="columnName">Form field name.</param>
        /// <param name="userControl">Editing form control.</param>
        protected override void SaveControlValue(string columnName, FormEngineUserControl userControl)
        {
            FormFieldInfo field = FormInformation.GetFormField(columnName);
            if (!field.Settings.ContainsKey("DataCom.StateField"))
            {
                base.SaveControlValue(columnName, userControl);
            }
            else
            {
                var selector = new CountrySelectorAdapter(userControl);
                string stateColumn = columnName.Replace("Country", "State");
                var country = CountryInfoProvider.GetCountryInfo(selector.CountryName);
                var state = StateInfoProvider.GetStateInfo(selector.StateName);

                SetDataValue(columnName, (country != null) ? (int?)country.CountryID : null);
                SetDataValue(stateColumn, (state != null) ? (int?)state.StateID : null);
            }
        }


        /// <summary>
        /// Merges form state.
        /// </summary>
        /// <returns>Returns previous form field values.</returns>
        private Dictionary<string, object> MergeFormState()
        {
            Dictionary<string, object> formFieldValues = new Dictionary<string, object>();
            foreach (var item in mItems.Values)
            {
                if (item.CheckboxControl.Checked)
                {
                    var fieldControl = FieldEditingControls[item.FieldInfo.Name];
                    if (fieldControl.FieldInfo.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var selector = new CountrySelectorAdapter(fieldControl.NestedControl);
                        formFieldValues.Add(item.FieldInfo.Name, selector.Value);
                        selector.Value = item.EntityAttributeMapper.GetFormFieldValue(item.FieldInfo, mEntity, mFormatter) as string;
                    }
                    else
                    {
                        formFieldValues.Add(item.FieldInfo.Name, fieldControl.Value);
                        fieldControl.Value = item.EntityAttributeMapper.GetFormFieldValue(item.FieldInfo, mEntity, mFormatter);
                    }
                }
            }
            return formFieldValues;
        }


        /// <summary>
        /// Restores form state.
        /// </summary>
        private void RestoreFormState(Dictionary<string, object> formFieldValues)
        {
            foreach (var item in mItems.Values)
            {
                if (item.CheckboxControl.Checked)
                {
                    var fieldControl = FieldEditingControls[item.FieldInfo.Name];
                    if (fieldControl.FieldInfo.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var selector = new CountrySelectorAdapter(fieldControl.NestedControl);
                        selector.Value = formFieldValues[item.FieldInfo.Name] as string;
                    }
                    else
                    {
                        fieldControl.Value = formFieldValues[item.FieldInfo.Name];
                    }
                }
            }
        }

        #endregion


        #region "ICallbackEventHandler implementation"

        string ICallbackEventHandler.GetCallbackResult()
        {
            return null;
        }
        

        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            Contact contact = Entity as Contact;
            if (contact != null)
            {
                Hashtable parameters = new Hashtable();
                JsonSerializer serializer = new JsonSerializer();

                parameters["Contact"] = serializer.Serialize(contact);
                parameters["SiteID"] = SiteContext.CurrentSiteID;

                WindowHelper.Add(this.ParametersIdentifier, parameters, false);
            }
        }

        #endregion
    }

    #endregion
}
