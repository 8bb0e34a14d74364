/*
 * Picks the mapper for a named attribute of a contact, the same way the company factory does. The
 * attribute is looked up in the given EntityInfo, and its name selects a text, long, boolean, date
 * or country mapper. The constructor's finders only go on to the country mapper, which reads the
 * contact's State property together with Country. Names without a case, State among them, yield
 * null.
 */
namespace CMS.DataCom
{
    using CMS.FormEngine;


    public sealed class ContactAttributeMapperFactory : IEntityAttributeMapperFactory
    {
        #region "Variables"

        /// <summary>
        /// Kept only to hand to EntityCountryAttributeMapper.
        /// </summary>
        private ICountryFinder mCountryFinder;
        private IStateFinder mStateFinder;

        #endregion


        public ContactAttributeMapperFactory(ICountryFinder countryFinder, IStateFinder stateFinder)
        {
            mCountryFinder = countryFinder;
            mStateFinder = stateFinder;
        }


        public EntityAttributeMapperBase CreateEntityAttributeMapper(string entityAttributeName, EntityInfo entityInfo)
        {
            // A name the entity does not know gives null attribute info, and so a null mapper.
            EntityAttributeInfo attributeInfo = entityInfo.GetAttributeInfo(entityAttributeName);
            if (attributeInfo != null)
            {
                // Matches on the attribute info's own name, not on the argument.
                switch (attributeInfo.Name)
                {
                    // Both ids and the sale count are long values, so their mappers accept
                    // longinteger or text fields but not integer ones.
                    case "ContactId":
                        return new EntityLongIntegerAttributeMapper(attributeInfo);

                    case "CompanyId":
                        return new EntityLongIntegerAttributeMapper(attributeInfo);

                    case "ContactSaleCount":
                        return new EntityLongIntegerAttributeMapper(attributeInfo);

                    case "Title":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "CompanyName":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "LastModificationDateTime":
                        return new EntityDateTimeAttributeMapper(attributeInfo);

                    // Graveyarded and Owned are nullable booleans on Contact and use the boolean
                    // mapper.
                    case "Graveyarded":
                        return new EntityBooleanAttributeMapper(attributeInfo);

                    case "FirstName":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "LastName":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "City":
                        return new EntityTextAttributeMapper(attributeInfo);

                    // Pairs Country with the contact's State property, so a country field can also
                    // fill a dependent state field.
                    case "Country":
                        return new EntityCountryAttributeMapper(attributeInfo, new EntityAttributeInfo(typeof(Contact).GetProperty("State")), mCountryFinder, mStateFinder);

                    case "ZipCode":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "ContactUrl":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "SeoContactUrl":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "AreaCode":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Phone":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Email":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Address":
                        return new EntityTextAttributeMapper(attributeInfo);

                    case "Owned":
                        return new EntityBooleanAttributeMapper(attributeInfo);

                    case "OwnedType":
                        return new EntityTextAttributeMapper(attributeInfo);
                }
            }

            // Callers get null for any attribute that has no case above.
            return null;
        }
    }
}
