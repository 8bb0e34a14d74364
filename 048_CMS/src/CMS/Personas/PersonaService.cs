using CMS.ContactManagement;
using CMS.DataEngine;

namespace CMS.Personas
{
    /// <summary>
    /// Persona services over the contacts' persona column (ContactPersonaID).
    /// </summary>
    internal class PersonaService : IPersonaService
    {
        /// <summary>
        /// Returns the query of the contacts assigned to the persona.
        /// </summary>
        /// <param name="persona">Persona</param>
        public ObjectQuery<ContactInfo> GetContactsForPersona(PersonaInfo persona)
        {
            return ContactInfoProvider.GetContacts().WhereEquals("ContactPersonaID", persona.PersonaID);
        }
    }
}
