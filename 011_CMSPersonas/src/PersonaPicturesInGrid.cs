using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;

namespace CMS.Personas
{
    /// <summary>
    /// Renders picture tags for list of given personas. 5 pictures in a row.
    /// </summary>
    class PersonaPicturesInGrid : Control
    {
        private readonly List<PersonaInfo> mPersonas;

        /// <summary>
        /// Initializes a new instance of <see cref="PersonaPicturesInGrid"/>.
        /// </summary>
        /// <param name="personas"><see cref="PersonaInfo"/> for personas to be shown.</param>
        /// <exception cref="ArgumentNullException"><paramref name="personas"/> is null.</exception>
        public PersonaPicturesInGrid(List<PersonaInfo> personas)
        {
            if (personas == null)
            {
                throw new ArgumentNullException("personas");
            }

            // The list is kept by reference, so changes made to it before rendering still show up
            // in the grid.
            mPersonas = personas;
        }


        /// <summary>
        /// Renders HTML.
        /// </summary>
        /// <param name="writer">HTML writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // An empty list renders nothing at all, not even an empty table element.
            if (mPersonas.Count == 0)
            {
                return;
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "persona-pictures-in-grid");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            
            const int columns = 5;
            var personaPictureTagGenerator = PersonasFactory.GetPersonaPictureImgTagGenerator();

            for (int i = 0; i < mPersonas.Count; i += columns)
            {
                // Each pass takes the next five personas as one row; for example, 12 personas give
                // rows of 5, 5 and 2, and the last row is not padded.
                var selectedPersonas = mPersonas.Skip(i).Take(columns);

                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                foreach (var persona in selectedPersonas)
                {
                    // Pending attributes attach to the next begin tag, so the title must be added
                    // before the cell is opened.
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, persona.PersonaDisplayName);
                    
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    var tag = personaPictureTagGenerator.GenerateImgTag(persona, 19);

                    writer.Write(tag);

                    writer.RenderEndTag();
                }

                writer.RenderEndTag();
            }

            writer.RenderEndTag();
        }
    }
}
