/*
 * Describes the Contact attributes available to DataCom. GetEntityInfo reflects over the public
 * instance properties of Contact and keeps only those named in the fixed set, wrapping each one in
 * an EntityAttributeInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CMS.DataCom
{
    public sealed class ContactEntityInfoProvider
    {
        private HashSet<string> mAttributeNames = new HashSet<string>
        {
            "Title",
            "CompanyName",
            "FirstName",
            "LastName",
            "City",
            "Country",
            "ZipCode",
            "AreaCode",
            "Phone",
            "Email",
            "Address",
        };

        public EntityInfo GetEntityInfo()
        {
            // Filtering runs over properties, so a listed name without a matching property just
            // does not appear.
            var items = typeof(Contact).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                       .Where(x => mAttributeNames.Contains(x.Name))
                                       .Select(x => new EntityAttributeInfo(x));
            return new EntityInfo(items);
        }
    }
}
