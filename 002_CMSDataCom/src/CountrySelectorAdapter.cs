using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.ExtendedControls;
using CMS.FormControls;
using CMS.Helpers;

namespace CMS.DataCom
{
    /// <summary>
    /// Country selector adapter
    /// </summary>
    /// <remarks>
    /// Provides unified read/write access to country name and state name properties of country selector controls using reflection.
    /// </remarks>
    internal sealed class CountrySelectorAdapter
    {
        #region "Variables"

        private readonly FormEngineUserControl mControl;
        private readonly PropertyInfo mCountryNameProperty;
        private readonly PropertyInfo mStateNameProperty;
        private readonly MethodInfo mReloadMethod;
        private readonly Control mStatesPlaceholder;
        private readonly FormEngineUserControl mStateSelector;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">Country selector control</param>
        public CountrySelectorAdapter(Control control)
        {
            mControl = control as FormEngineUserControl;

            var controlType = control.GetType();

            mCountryNameProperty = controlType.GetProperty("CountryName");
            mStateNameProperty = controlType.GetProperty("StateName");
            mReloadMethod = controlType.GetMethod("ReloadData", new[] { typeof(bool) });
            mStatesPlaceholder = ControlsHelper.GetChildControl(control, typeof(PlaceHolder), "plcStates");
            mStateSelector = ControlsHelper.GetChildControl(control, typeof(FormEngineUserControl), "uniSelectorState") as FormEngineUserControl;
        }

        #endregion


        #region "Adapter Properties"

        /// <summary>
        /// Gets or sets the CountryName string value of the country selector.
        /// </summary>
        /// <returns>CountryName</returns>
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
        /// Gets or sets the StateName string value of the country selector.
        /// </summary>
        /// <returns>StateName</returns>
        public string StateName
        {
            get
            {
                return mStateNameProperty.GetValue(mControl, null) as string;
            }
            set
            {
                mStateNameProperty.SetValue(mControl, value, null);

                if (!string.IsNullOrEmpty(value))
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
        /// Gets or sets the value of the adapter.
        /// Format of the value: [CountryName];[StateName]
        /// </summary>
        /// <returns>Value.</returns>
        public string Value
        {
            get
            {
                if (string.IsNullOrEmpty(CountryName))
                {
                    // Can't be valid if country name is empty
                    return string.Empty;
                }
                
                return $"{CountryName};{StateName}";
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    CountryName = string.Empty;
                    StateName = string.Empty;
                    return;
                }

                var inputs = value.Split(';');
                CountryName = inputs[0];
                StateName = inputs[1];
            }
        }

        #endregion


        #region "Adapter Methods"

        /// <summary>
        /// Reloads country selection UI.
        /// </summary>
        public void Reload()
        {
            mReloadMethod.Invoke(mControl, new object[] { true});
        }

        #endregion
    }
}
