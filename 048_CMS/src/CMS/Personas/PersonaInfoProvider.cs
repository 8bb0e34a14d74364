using CMS.DataEngine;

namespace CMS.Personas
{
    /// <summary>
    /// Provides the personas.
    /// </summary>
    public class PersonaInfoProvider : AbstractInfoProvider<PersonaInfo, PersonaInfoProvider>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PersonaInfoProvider()
            : base(PersonaInfo.TYPEINFO)
        {
        }


        /// <summary>
        /// Returns the query of all personas.
        /// </summary>
        public static ObjectQuery<PersonaInfo> GetPersonas()
        {
            return ProviderObject.GetObjectQuery();
        }


        /// <summary>
        /// Returns the persona with the ID, null if there is none.
        /// </summary>
        /// <param name="personaId">Persona ID</param>
        public static PersonaInfo GetPersonaInfoById(int personaId)
        {
            return ProviderObject.GetInfoById(personaId);
        }
    }
}
