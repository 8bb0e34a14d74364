namespace CMS.Personas
{
    /// <summary>
    /// Creates the persona services.
    /// </summary>
    public static class PersonasFactory
    {
        private static readonly IPreviewPersonaStorage mPreviewPersonaStorage = new PreviewPersonaStorage();


        /// <summary>
        /// Returns the storage of the persona the current user previews the pages as.
        /// </summary>
        public static IPreviewPersonaStorage GetPreviewPersonaStorage()
        {
            return mPreviewPersonaStorage;
        }


        /// <summary>
        /// Returns the persona service.
        /// </summary>
        public static IPersonaService GetPersonaService()
        {
            return new PersonaService();
        }


        /// <summary>
        /// Returns the generator of the persona picture tags.
        /// </summary>
        public static IPersonaPictureImgTagGenerator GetPersonaPictureImgTagGenerator()
        {
            return new PersonaPictureImgTagGenerator();
        }
    }
}
