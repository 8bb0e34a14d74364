/*
 * Maps a country name on an entity, together with its state, to a country form field. The name is
 * resolved to a country record through the country finder, and a present state is then resolved
 * within that country through the state finder. The result depends on the field. A field with a
 * linked state field gets "country;state" text, an integer field gets the country id, and a text
 * field gets the display name. The display value joins the raw names without any lookup.
 */
namespace CMS.DataCom
{
    using System.Text;

    using CMS.FormEngine;
    using CMS.Globalization;


    public sealed class EntityCountryAttributeMapper : EntityAttributeMapperBase
    {
        /// <summary>
        /// The state property read alongside the country, supplied by the factory.
        /// </summary>
        private EntityAttributeInfo mStateAttributeInfo;

        private ICountryFinder mCountryFinder;

        private IStateFinder mStateFinder;


        public EntityCountryAttributeMapper(EntityAttributeInfo attributeInfo, EntityAttributeInfo stateAttributeInfo, ICountryFinder countryFinder, IStateFinder stateFinder)
            : base(attributeInfo)
        {
            mStateAttributeInfo = stateAttributeInfo;

            mSupportsDependentStateField = true;

            mCountryFinder = countryFinder;
            mStateFinder = stateFinder;
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                string entityValue = mAttributeInfo.PropertyInfo.GetValue(entity, null) as string;
                if (!string.IsNullOrEmpty(entityValue))
                {
                    CountryInfo country = mCountryFinder.Find(entityValue);
                    if (country != null)
                    {
                        StateInfo state = null;

                        // The state is looked up only after a country was found, since the state
                        // finder searches within that country.
                        string entityStateValue = mStateAttributeInfo.PropertyInfo.GetValue(entity, null) as string;
                        if (!string.IsNullOrEmpty(entityStateValue))
                        {
                            state = mStateFinder.Find(entityStateValue, country);
                        }

                        // A FormFieldInfo stored under this setting marks a linked state field;
                        // the combined text is then returned whatever the data type.
                        FormFieldInfo stateField = fieldInfo.Settings["DataCom.StateField"] as FormFieldInfo;
                        if (stateField != null)
                        {
                            if (state != null)
                            {
                                // Uses CountryName and StateName rather than display names;
                                // country X with state Y gives "X;Y".
                                return string.Format("{0};{1}", country.CountryName, state.StateName);
                            }

                            // Without a matched state the text still ends in a semicolon: "X;".
                            return string.Format("{0};{1}", country.CountryName, string.Empty);
                        }

                        switch (fieldInfo.DataType)
                        {
                            case "integer":
                            case "longinteger":
                                return country.CountryID;

                            case "text":
                            case "longtext":
                                return country.CountryDisplayName;
                        }
                    }
                }
            }

            // Reached for incompatible fields, empty country text, or a name no country matches.
            return null;
        }


        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            switch (fieldInfo.DataType)
            {
                case "integer":
                case "longinteger":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            string countryName = mAttributeInfo.PropertyInfo.GetValue(entity, null) as string;
            string stateName = mStateAttributeInfo.PropertyInfo.GetValue(entity, null) as string;

            StringBuilder sb = new StringBuilder();
            sb.Append(countryName);

            // Country "A" with state "B" gives "A, B"; an empty country gives just "B"; an empty
            // state gives "A".
            if (!string.IsNullOrEmpty(stateName))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                sb.Append(stateName);
            }

            return sb.ToString();
        }
    }
}
