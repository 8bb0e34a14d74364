using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Personas;
using CMS.SiteProvider;

namespace WebFormsHost
{
    /// <summary>
    /// The personas of the current site: the preview persona selector and the grid of their pictures.
    /// </summary>
    public class Personas : Page
    {
        protected PlaceHolder plcSelector;
        protected PlaceHolder plcPictures;


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            plcSelector.Controls.Add(new PreviewModePersonasSelector());
            plcPictures.Controls.Add(new PersonaPicturesInGrid(PersonaInfoProvider.GetPersonas().OnSite(SiteContext.CurrentSiteID, false).ToList()));
        }
    }
}
