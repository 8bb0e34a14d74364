/*
 * ToCompany builds a Company from a company search result, and MergeWith fills the gaps in one
 * contact from another. MergeWith uses reflection over Contact's writable properties and public
 * fields. It treats empty strings as missing and never overwrites a value that is already present.
 */
namespace CMS.DataCom
{
    using System.Reflection;
    using System.Linq;

    public static class DomainExtensions
    {
        /// <summary>
        /// Copies only these nine members; every other Company member keeps its default.
        /// </summary>
        public static Company ToCompany(this CompanySearchResult result)
        {
            return new Company()
            {
                CompanyId = result.CompanyId,
                Name = result.Name,
                Address = result.Address,
                City = result.City,
                State = result.State,
                ZipCode = result.ZipCode,
                Country = result.Country,
                ActiveContactCount = result.ActiveContactCount,
                Graveyarded = result.Graveyarded
            };
        }

        /// <summary>
        /// Changes only contact; otherContact is only read. For example, an empty Title on contact
        /// with "CEO" on the other becomes "CEO", but an Owned of false stays false even if the
        /// other is true.
        /// </summary>
        public static void MergeWith(this Contact contact, Contact otherContact)
        {
            // Read-only properties such as LastModificationDateTime are skipped here; they follow
            // the field copied in the second pass.
            foreach (var property in typeof(Contact).GetProperties().Where(x => x.CanWrite))
            {
                var first = property.GetValue(contact, null);
                var second = property.GetValue(otherContact, null);
                if (string.Empty.Equals(first))
                {
                    first = null;
                }
                if (string.Empty.Equals(second))
                {
                    second = null;
                }

                if (first == null && second != null)
                {
                    property.SetValue(contact, second, null);
                }
            }
            // Covers public fields, which in Contact means the raw update-time text.
            foreach (var property in typeof(Contact).GetFields())
            {
                var first = property.GetValue(contact);
                var second = property.GetValue(otherContact);

                if (string.Empty.Equals(first))
                {
                    first = null;
                }
                if (string.Empty.Equals(second))
                {
                    second = null;
                }


                if (first == null && second != null)
                {
                    property.SetValue(contact, second);
                }
            }
        }
    }
}
