using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CMS.DataCom
{
    /// <summary>
    /// Finds a contact matching the specified identity.
    /// </summary>
    public sealed class ContactFinder
    {
        #region "Variables"

        private readonly IContactProvider mProvider;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactFinder"/> class.
        /// </summary>
        /// <param name="provider">Contact details provider</param>
        public ContactFinder(IContactProvider provider)
        {
            mProvider = provider;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Finds a contact defined by the specified criteria.
        /// </summary>
        /// <param name="identity">Identity providing criteria for searching</param>
        /// <returns>Matching contact</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Checking for null values.")]
        public Contact Find(ContactIdentity identity)
        {
            // Try to match all filled-in properties first
            var filter = identity.CreateFilter();
            var results = mProvider.SearchContacts(filter, 0, 0);
            if (results.TotalHits > 0)
            {
                if (results.TotalHits == 1)
                {
                    return results.Contacts[0];
                }

                // Ensure all target properties are equal to their counterparts - this 
                // prevents using contact with empty email when identity email is specified
                var found = results.Contacts.Where(x => identity.EqualsInExistingProperties((ContactIdentity)x)).ToList();
                if (found.Count == 1)
                {
                    return found.First();
                }
            }

            // There should be exact match, we don't allow for fuzzy matching
            return null;
        }

        #endregion
    }
}
