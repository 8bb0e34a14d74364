using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Base;
using CMS.DataEngine;
using CMS.ExtendedControls;
using CMS.FormControls;
using CMS.FormEngine;
using CMS.Helpers;
using CMS.OnlineMarketing;
using CMS.SiteProvider;

namespace CMS.DataCom
{
    /// <summary>
    /// DataCom form.
    /// </summary>
    public class DataComForm 
        : BasicForm
        , ICallbackEventHandler
    {
        #region "Variables"

        private readonly Dictionary<string, DataComFormItem> mItems = new Dictionary<string, DataComFormItem>();
        private object mEntity;
        private bool mMergeHint;
        private string[] mMergeHintAttributes;
        private IEntityAttributeFormatter mFormatter;

        #endregion


        #region "Properties"

        /// <summary>
        /// The list of DataCom form items.
        /// </summary>
        public Dictionary<string, DataComFormItem> Items
        {
            get { return mItems; }
        }


        /// <summary>
        /// The EntityInfo used.
        /// </summary>
        public EntityInfo EntityInfo
        {
            get;
            set;
        }


        /// <summary>
        /// Entity - form field mapping.
        /// </summary>
        public EntityMapping EntityMapping
        {
            get;
            set;
        }


        /// <summary>
        /// The factory.
        /// </summary>
        public IEntityAttributeMapperFactory EntityAttributeMapperFactory
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the entity.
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
        /// Gets or sets whether form field is highlighted when it's value is different from the value in entity.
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
        /// Gets or sets list of attributes that are highlighted when the value is different from value in the entity.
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
        /// Gets or sets whether the Buy contact button should be enabled.
        /// </summary>
        public bool BuyContactEnabled 
        { 
            get; 
            set; 
        }


        /// <summary>
        /// Gets or sets the entity attribute formatter.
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
        /// Gets or sets <see cref="Contact" /> parameters identifier used to get parameters from window helper.
        /// </summary>
        public string ParametersIdentifier
        {
            get
            {
                var obj = ViewState["PID"];
                string id = obj as string;
                if (id == null)
                {
                    id = Guid.NewGuid().ToString("N");
                    ViewState["PID"] = id;
                }
                return id;
            }
            set
            {
                ViewState["PID"] = value;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Restores the form state.
        /// </summary>
        public void Restore(IDataContainer data)
        {
            // Load the data
            LoadData(data);
        }


        /// <summary>
        /// Stores the changes to the database.
        /// </summary>
        public bool Store()
        {
            var formFieldValues = MergeFormState();
            try
            {
                return SaveData(null, true);
            }
            finally
            {
                RestoreFormState(formFieldValues);
            }
        }


        /// <summary>
        /// Validates the changes.
        /// </summary>
        /// <returns>True if the data are valid.</returns>
        public bool Validate()
        {
            var formFieldValues = MergeFormState();
            try
            {
                return ValidateData();
            }
            finally
            {
                RestoreFormState(formFieldValues);
            }
        }


        /// <summary>
        /// Merges all checked values from DataCom form into form's edit controls.
        /// </summary>
        public void Merge()
        {
            MergeFormState();
        }

        /// <summary>
        /// On pre render.
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Initialize DataCom items
            foreach (var item in mItems.Values)
            {
                item.Initialize(mEntity, FieldEditingControls, mMergeHint, mMergeHintAttributes);
            }

            // Reload country selectors
            if (FormInformation != null)
            {
                var fields = FormInformation.GetFields(true, false, true, false, true);
                foreach (var field in fields)
                {
                    if (field.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var control = FieldEditingControls[field.Name];
                        var adapter = new CountrySelectorAdapter(control.NestedControl);
                        adapter.Reload();
                    }
                }
            }
        }


        /// <summary>
        /// Loads the DataForm with the data from the Data source.
        /// </summary>
        public override void LoadData(IDataContainer data)
        {
            if (Data == null)
            {
                base.LoadData(data);
            }
        }


        /// <summary>
        /// Loads the default layout.
        /// </summary>
        protected override void LoadDefaultLayout()
        {
            DataComFormLayout layout = new DataComFormLayout(this);
            layout.LoadLayout();
        }


        /// <summary>
        /// Saves the value from the editing control to the form's data.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="userControl">Editing control</param>
        protected override void SaveControlValue(string columnName, FormEngineUserControl userControl)
        {
            var formField = FormInformation.GetFormField(columnName);
            if (!formField.Settings.ContainsKey("DataCom.StateField"))
            {
                base.SaveControlValue(columnName, userControl);
                return;
            }

            var adapter = new CountrySelectorAdapter(userControl);
            var stateColumnName = columnName.Replace("Country", "State");
            var country = CMS.Globalization.CountryInfoProvider.GetCountryInfo(adapter.CountryName);
            var state = CMS.Globalization.StateInfoProvider.GetStateInfo(adapter.StateName);

            SetDataValue(columnName, country != null ? country.CountryID : (int?)null);
            SetDataValue(stateColumnName, state != null ? state.StateID : (int?)null);
        }


        /// <summary>
        /// Copies checked values from DataCom form to the form's edit controls' values.
        /// Values necessary when saving the form will be backuped and returned.
        /// </summary>
        private Dictionary<string, object> MergeFormState()
        {
            var formFieldValues = new Dictionary<string, object>();
            foreach (var item in mItems.Values)
            {
                if (item.CheckboxControl.Checked)
                {
                    var control = FieldEditingControls[item.FieldInfo.Name];
                    if (control.FieldInfo.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var adapter = new CountrySelectorAdapter(control.NestedControl);
                        formFieldValues.Add(item.FieldInfo.Name, adapter.Value);
                        adapter.Value = item.EntityAttributeMapper.GetFormFieldValue(item.FieldInfo, mEntity, mFormatter) as string;
                    }
                    else
                    {
                        formFieldValues.Add(item.FieldInfo.Name, control.Value);
                        control.Value = item.EntityAttributeMapper.GetFormFieldValue(item.FieldInfo, mEntity, mFormatter);
                    }
                }
            }
            return formFieldValues;
        }


        /// <summary>
        /// Copies values saved in parameter to form's edit controls' values. Reverses the action of <see cref="MergeFormState" />.
        /// </summary>
        private void RestoreFormState(Dictionary<string, object> formFieldValues)
        {
            foreach (var item in mItems.Values)
            {
                if (item.CheckboxControl.Checked)
                {
                    var control = FieldEditingControls[item.FieldInfo.Name];
                    if (control.FieldInfo.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var adapter = new CountrySelectorAdapter(control.NestedControl);
                        adapter.Value = formFieldValues[item.FieldInfo.Name] as string;
                    }
                    else
                    {
                        control.Value = formFieldValues[item.FieldInfo.Name];
                    }
                }
            }
        }

        #endregion


        #region "Callback methods"

        string ICallbackEventHandler.GetCallbackResult()
        {
            return null;
        }


        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            var contact = Entity as Contact;
            if (contact != null)
            {
                var jlist = new JsonSerializer();

                var parameters = new Hashtable();

                parameters["Contact"] = jlist.Serialize(contact);
                parameters["SiteID"] = ContactHelper.ObjectSiteID(Data);

                WindowHelper.Add(ParametersIdentifier, parameters);
            }
        }

        #endregion
    }
}
