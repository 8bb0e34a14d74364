namespace CMS.Personas
{
    /// <summary>
    /// Full names of the newsletter subscribers that are personas.
    /// </summary>
    public class SubscriberFullNameFormater
    {
        /// <summary>
        /// Returns the subscriber name of the persona.
        /// </summary>
        /// <param name="personaDisplayName">Display name of the persona</param>
        public string GetPersonaSubscriberName(string personaDisplayName)
        {
            return "Persona '" + personaDisplayName + "'";
        }
    }
}
