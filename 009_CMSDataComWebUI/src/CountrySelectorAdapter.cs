using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;

using CMS.Base.Web.UI;
using CMS.Membership;
using CMS.Base;
using CMS.FormEngine.Web.UI;
using CMS.Globalization;

namespace CMS.DataCom.Web.UI
{
    #region "CountrySelectorAdapter class"

    /// <summary>
    /// Country and state selector adapter.
    /// </summary>
    internal sealed class CountrySelectorAdapter
    {
        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="CountrySelectorAdapter" /> class.
        /// </summary>
        /// <param name="control">Control.</param>
        public CountrySelectorAdapter(Control control)
        {
            // Reflection required to work with control not referenced in this assembly
            mControl = control as FormEngineUserControl;
            Type type = control.GetType();
            mCountryNameProperty = type.GetProperty("CountryName");
            mStateNameProperty = type.GetProperty("StateName");
            mReloadMethod = type.GetMethod("ReloadData", new[] { typeof(bool) });
            mStatesPlaceholder = ControlsHelper.GetChildControl(control, typeof(PlaceHolder), "plcStates");
            mStateSelector = ControlsHelper.GetChildControl(control, typeof(FormEngineUserControl), "uniSelectorState") as FormEngineUserControl;
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// Gets or sets the name of the country.
        /// </summary>
        /// <value>
        /// The name of the country.
        /// </value>
        public string CountryName
        {
            get
            {
                return mCountryNameProperty.GetValue(mControl, null) as string;
            }
            set
            {
                mCountryNameProperty.SetValue(mControl, value, null);
            }
        }


        /// <summary>
        /// Gets or sets the name of the state.
        /// </summary>
        /// <value>
        /// The name of the state.
        /// </value>
        public string StateName
        {
            get
            {
                return mStateNameProperty.GetValue(mControl, null) as string;
            }
            set
            {
                mStateNameProperty.SetValue(mControl, value, null);
                if (!String.IsNullOrEmpty(value))
                {
                    mStatesPlaceholder.Visible = true;
                    mStateSelector.StopProcessing = false;
                }
                else
                {
                    mStatesPlaceholder.Visible = false;
                    mStateSelector.StopProcessing = true;
                }
            }
        }


        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get
            {
                return !String.IsNullOrEmpty(CountryName) ? String.Format("{0};{1}", CountryName, StateName) : String.Empty;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    CountryName = String.Empty;
                    StateName = String.Empty;
                }
                else
                {
                    var data = value.Split(';');
                    CountryName = data[0];
                    StateName = data[1];
                }
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Reloads the specified adapter.
        /// </summary>
        public void Reload()
        {
            mReloadMethod.Invoke(mControl, new object[] { true });
        }

        #endregion


        #region "Private members"

        /// <summary>
        /// Country and state selector.
        /// </summary>
        private FormEngineUserControl mControl;

        /// <summary>
        /// Country name property.
        /// </summary>
        private PropertyInfo mCountryNameProperty;

        /// <summary>
        /// State name property.
        /// </summary>
        private PropertyInfo mStateNameProperty;

        /// <summary>
        /// Reload method.
        /// </summary>
        private MethodInfo mReloadMethod;

        /// <summary>
        /// State selector wrapper.
        /// </summary>
        private Control mStatesPlaceholder;

        /// <summary>
        /// State selector.
        /// </summary>
        private FormEngineUserControl mStateSelector;

        #endregion
    }

    #endregion
}
