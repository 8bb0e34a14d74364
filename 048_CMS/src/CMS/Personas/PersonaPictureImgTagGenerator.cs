using System.Net;

namespace CMS.Personas
{
    /// <summary>
    /// Generates the img tags of persona pictures from their picture URL, or the default picture.
    /// </summary>
    internal class PersonaPictureImgTagGenerator : IPersonaPictureImgTagGenerator
    {
        /// <summary>
        /// URL of the picture of personas that have none.
        /// </summary>
        public const string DEFAULT_PICTURE_URL = "/CMSModules/Personas/persona.png";


        /// <summary>
        /// Returns the img tag of the persona picture, with the given side size in pixels.
        /// </summary>
        /// <param name="persona">Persona</param>
        /// <param name="size">Side size in pixels</param>
        public string GenerateImgTag(PersonaInfo persona, int size)
        {
            string url = (persona.PersonaPictureUrl != "") ? persona.PersonaPictureUrl : DEFAULT_PICTURE_URL;

            return string.Format("<img src=\"{0}\" alt=\"{1}\" width=\"{2}\" height=\"{2}\" />", WebUtility.HtmlEncode(url), WebUtility.HtmlEncode(persona.PersonaDisplayName), size);
        }
    }
}
