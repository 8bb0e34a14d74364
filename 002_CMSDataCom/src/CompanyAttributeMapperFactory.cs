/*
 * Chooses, for a named attribute of a company entity, the mapper that turns its value into a form
 * field value and a display string. The caller passes an attribute name and an EntityInfo. The
 * factory looks the attribute up there and switches on its name to pick a mapper by value type:
 * text, long, positive integer, decimal, date or boolean. The country and state finders given to
 * the constructor are only handed on to the country mapper, which pairs the Country attribute with
 * the company's State property. Names with no case, State itself among them, produce null.
 */
namespace CMS.DataCom
{
    using CMS.FormEngine;


    public sealed class CompanyAttributeMapperFactory : IEntityAttributeMapperFactory
    {
        #region "Variables"

        /// <summary>
        /// Held only to pass into EntityCountryAttributeMapper; it is never called here.
        /// </summary>
        private ICountryFinder mCountryFinder;
        private IStateFinder mStateFinder;

        #endregion


        /// <summary>
        /// Both finders are stored as given.
        /// </summary>
        public CompanyAttributeMapperFactory(ICountryFinder countryFinder, IStateFinder stateFinder)
        {
            mCountryFinder = countryFinder;
            mStateFinder = stateFinder;
        }


        public EntityAttributeMapperBase CreateEntityAttributeMapper(string entityAttributeName, EntityInfo entityInfo)
        {
            // Null when the entity has no attribute of that name, which then falls through to the
            // null result at the end.
            EntityAttributeInfo attributeInfo = entityInfo.GetAttributeInfo(entityAttributeName);
            if (attributeInfo != null)
            {
                // Switches on the name stored in the attribute info rather than on the argument.
                switch (attributeInfo.Name)
                {
                    case "CompanyId":
                        return new EntityLongIntegerAttributeMapper(attributeInfo);

                    case "Name":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Phone":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Website":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "StockSymbol":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "StockExchange":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Ownership":
                        return new EntityTextAttributeMapper(attributeInfo);

                    // Rank and employee count use the positive-integer mapper, so a zero or
                    // negative value shows as empty and fills no field.
                    case "FortuneRank":
                        return new EntityPositiveIntegerAttributeMapper(attributeInfo);

                    case "EmployeeCount":
                        return new EntityPositiveIntegerAttributeMapper(attributeInfo);

                    case "EmployeeRange":
                        return new EntityTextAttributeMapper(attributeInfo);

                    // Revenue maps as a decimal, which can fill double or text fields.
                    case "Revenue":
                        return new EntityDecimalAttributeMapper(attributeInfo);

                    case "RevenueRange":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Industry1":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Industry2":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Industry3":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "SubIndustry1":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "SubIndustry2":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "SubIndustry3":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "SicCode":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Address":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "City":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "ZipCode":
                        return new EntityTextAttributeMapper(attributeInfo);

                    // State has no case of its own; this mapper reads the State property of
                    // Company alongside Country, so one country field can also feed a dependent
                    // state field.
                    case "Country":
                        return new EntityCountryAttributeMapper(attributeInfo, new EntityAttributeInfo(typeof(Company).GetProperty("State")), mCountryFinder, mStateFinder);

                    case "ActiveContactCount":
                        return new EntityIntegerAttributeMapper(attributeInfo);

                    // Both timestamps use the date mapper, which fills datetime or text fields.
                    case "CreationDateTime":
                        return new EntityDateTimeAttributeMapper(attributeInfo);

                    case "LinkInJigsaw":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Graveyarded":
                        return new EntityBooleanAttributeMapper(attributeInfo);

                    case "LastModificationDateTime":
                        return new EntityDateTimeAttributeMapper(attributeInfo);

                    case "CurrentWikiText":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "CurrentLogoUrl":
                        return new EntityTextAttributeMapper(attributeInfo);
                }
            }

            // Unknown attribute names give null, so callers must check the result before using it.
            return null;
        }
    }
}
