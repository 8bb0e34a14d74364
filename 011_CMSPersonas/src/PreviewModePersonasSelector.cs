/*
 * Adds a persona picker to the page when the current site has personas, and hides itself when it
 * has none. The button starts on the persona held in the preview storage; a click writes the
 * chosen persona back to that storage and then refreshes the page.
 */
using System;
using System.ComponentModel;
using System.Linq;

using CMS.DataEngine;
using CMS.Base.Web.UI;
using CMS.Helpers;
using CMS.SiteProvider;

namespace CMS.Personas
{
    /// <summary>
    /// Control for selecting the persona used in preview mode.
    /// </summary>
    [ToolboxItem(false)]
    internal class PreviewModePersonasSelector : CMSPlaceHolder
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            var siteID = SiteContext.CurrentSiteID;
            var personas = PersonaInfoProvider.GetPersonas().OnSite(siteID, false).ToList();
            if (!personas.Any())
            {
                Visible = false;
                return;
            }

            var btnSelectablePersonas = new PersonasSelectableButton();
            btnSelectablePersonas.DropDownItemsAlignment = CMSMultiButtonDropDownItemsAlignment.Right;
            btnSelectablePersonas.SetPersonas(personas);
            var storage = PersonasFactory.GetPreviewPersonaStorage();
            // Preselects the persona already stored for preview mode.
            btnSelectablePersonas.SelectedPersona = storage.GetPreviewPersona();

            btnSelectablePersonas.Click += delegate
                {
                    // The choice is stored before the refresh, so the reloaded page reads the new
                    // persona.
                    storage.StorePreviewPersona(btnSelectablePersonas.SelectedPersona);
                    URLHelper.RefreshCurrentPage();
                };

            Controls.Add(btnSelectablePersonas);
        }
    }
}
