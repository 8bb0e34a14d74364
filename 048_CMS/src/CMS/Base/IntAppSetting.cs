using CMS.Helpers;

namespace CMS.Base
{
    /// <summary>
    /// Integer application setting.
    /// </summary>
    public class IntAppSetting
    {
        #region "Variables"

        private readonly string mKey;
        private readonly int mDefaultValue;

        #endregion


        #region "Properties"

        /// <summary>
        /// Value of the application setting, or the default value if it is not set.
        /// </summary>
        public int Value
        {
            get
            {
                return ValidationHelper.GetInteger(SettingsHelper.AppSettings[mKey], mDefaultValue);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Application settings key</param>
        /// <param name="defaultValue">Default value</param>
        public IntAppSetting(string key, int defaultValue)
        {
            mKey = key;
            mDefaultValue = defaultValue;
        }

        #endregion


        #region "Operators"

        /// <summary>
        /// Returns the value of the setting.
        /// </summary>
        /// <param name="setting">Setting</param>
        public static implicit operator int(IntAppSetting setting)
        {
            return setting.Value;
        }

        #endregion
    }
}
