/*
 * Builds the list of Company properties exposed as DataCom attributes. It uses a full name set or
 * a reduced one, depending on CompanyApiEnabled. GetEntityInfo reflects over the public instance
 * properties of Company, keeps those whose names are in the chosen set, and wraps each one in an
 * EntityAttributeInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CMS.DataCom
{
    public sealed class CompanyEntityInfoProvider
    {
        private bool mCompanyApiEnabled;

        public bool CompanyApiEnabled
        {
            get { return mCompanyApiEnabled; }
            set { mCompanyApiEnabled = value; }
        }

        public EntityInfo GetEntityInfo()
        {
            // With the flag off, only Name, Address, City, ZipCode and Country qualify. The filter
            // runs over properties, so a listed name with no matching property is simply absent
            // from the result.
            var attributeNames = mCompanyApiEnabled ? mCompleteAttributeNames : mAttributeNames;
            var items = typeof(Company).GetProperties(BindingFlags.Instance | BindingFlags.Public)
                                       .Where(x => attributeNames.Contains(x.Name))
                                       .Select(x => new EntityAttributeInfo(x));
            return new EntityInfo(items);
        }

        /// <summary>
        /// Names used only while CompanyApiEnabled is true; a superset of the reduced set below.
        /// </summary>
        private HashSet<string> mCompleteAttributeNames = new HashSet<string>
        {
            "Name",
            "Phone",
            "Website",
            "StockSymbol",
            "StockExchange",
            "Ownership",
            "FortuneRank",
            "EmployeeCount",
            "EmployeeRange",
            "Revenue",
            "RevenueRange",
            "Industry1",
            "Industry2",
            "Industry3",
            "SubIndustry1",
            "SubIndustry2",
            "SubIndustry3",
            "SicCode",
            "Address",
            "City",
            "ZipCode",
            "Country",
            "LinkInJigsaw",
        };

        private HashSet<string> mAttributeNames = new HashSet<string>
        {
            "Name",
            "Address",
            "City",
            "ZipCode",
            "Country",
        };
    }
}
