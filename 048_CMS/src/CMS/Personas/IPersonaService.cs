using CMS.ContactManagement;
using CMS.DataEngine;

namespace CMS.Personas
{
    /// <summary>
    /// Persona services.
    /// </summary>
    public interface IPersonaService
    {
        /// <summary>
        /// Returns the query of the contacts assigned to the persona.
        /// </summary>
        /// <param name="persona">Persona</param>
        ObjectQuery<ContactInfo> GetContactsForPersona(PersonaInfo persona);
    }
}
