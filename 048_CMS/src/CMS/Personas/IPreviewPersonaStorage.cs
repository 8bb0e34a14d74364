namespace CMS.Personas
{
    /// <summary>
    /// Keeps the persona the current user previews the pages as.
    /// </summary>
    public interface IPreviewPersonaStorage
    {
        /// <summary>
        /// Returns the stored persona, null if there is none.
        /// </summary>
        PersonaInfo GetPreviewPersona();


        /// <summary>
        /// Stores the persona; null removes the stored one.
        /// </summary>
        /// <param name="persona">Persona</param>
        void StorePreviewPersona(PersonaInfo persona);
    }
}
