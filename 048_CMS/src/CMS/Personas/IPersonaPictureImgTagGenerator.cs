namespace CMS.Personas
{
    /// <summary>
    /// Generates the img tags of persona pictures.
    /// </summary>
    public interface IPersonaPictureImgTagGenerator
    {
        /// <summary>
        /// Returns the img tag of the persona picture, with the given side size in pixels.
        /// </summary>
        /// <param name="persona">Persona</param>
        /// <param name="size">Side size in pixels</param>
        string GenerateImgTag(PersonaInfo persona, int size);
    }
}
