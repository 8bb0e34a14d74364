using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

using CMS.Base.Web.UI;
using CMS.Helpers;

namespace CMS.Personas
{
    /// <summary>
    /// Button with a drop-down of personas: the user picks a persona and confirms it with the button.
    /// </summary>
    public class PersonasSelectableButton : CompositeControl
    {
        private readonly DropDownList mPersonasList = new DropDownList { ID = "drpPersonas" };
        private readonly Button mButton = new Button { ID = "btnSelectPersona" };
        private List<PersonaInfo> mPersonas = new List<PersonaInfo>();


        /// <summary>
        /// Raised when the user confirms the selected persona.
        /// </summary>
        public event EventHandler Click;


        /// <summary>
        /// Side of the button the drop-down items are aligned to.
        /// </summary>
        public CMSMultiButtonDropDownItemsAlignment DropDownItemsAlignment
        {
            get;
            set;
        }


        /// <summary>
        /// Selected persona, null for none.
        /// </summary>
        public PersonaInfo SelectedPersona
        {
            get
            {
                EnsureChildControls();
                int personaId = ValidationHelper.GetInteger(mPersonasList.SelectedValue, 0);
                return mPersonas.FirstOrDefault(persona => persona.PersonaID == personaId);
            }
            set
            {
                EnsureChildControls();
                mPersonasList.SelectedValue = (value != null) ? value.PersonaID.ToString() : "0";
            }
        }


        /// <summary>
        /// Sets the personas to select from.
        /// </summary>
        /// <param name="personas">Personas</param>
        public void SetPersonas(IEnumerable<PersonaInfo> personas)
        {
            EnsureChildControls();
            mPersonas = personas.ToList();
            mPersonasList.Items.Clear();
            mPersonasList.Items.Add(new ListItem(ResHelper.GetString("personas.nopersona"), "0"));
            foreach (var persona in mPersonas)
            {
                mPersonasList.Items.Add(new ListItem(persona.PersonaDisplayName, persona.PersonaID.ToString()));
            }
        }


        /// <summary>
        /// Creates the drop-down and the button.
        /// </summary>
        protected override void CreateChildControls()
        {
            mButton.Text = ResHelper.GetString("personas.preview");
            mButton.Click += (sender, e) => Click?.Invoke(this, e);
            CssClass = (DropDownItemsAlignment == CMSMultiButtonDropDownItemsAlignment.Right) ? "btn-dropdown-right" : "btn-dropdown-left";
            Controls.Add(mPersonasList);
            Controls.Add(mButton);
        }
    }
}
