using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.DocumentEngine.Web.UI;
using CMS.Personas;
using CMS.UIControls;

using NUnit.Framework;

namespace CMS.WebForms.Tests
{
    /// <summary>Controls of 031 (lightbox), 011 (persona pictures, preview persona selector) and 012 (staging server list).</summary>
    [TestFixture]
    public class ControlTests
    {
        private class InitializedSelector : PreviewModePersonasSelector
        {
            public void Init() => OnInit(EventArgs.Empty);
        }


        private class LoadedGrid : UniGrid
        {
            public void RaiseLoad() => OnLoad(EventArgs.Empty);
        }


        [SetUp]
        public void SetUp()
        {
            WebFormsTestSetup.SetRequest("http://webforms.test/Personas.aspx");
            WebFormsTestSetup.Execute("DELETE FROM Personas_Persona WHERE PersonaSiteID = 9101");
        }


        [Test]
        public void LightboxCallback_ReturnsTheSelectedItemHandlersAnswer_OrNullWithoutHandler()
        {
            var lightbox = new LightboxExtender();
            ((ICallbackEventHandler)lightbox).RaiseCallbackEvent("photo1");
            Assert.That(((ICallbackEventHandler)lightbox).GetCallbackResult(), Is.Null);

            lightbox.OnItemSelected += item => "selected " + item;
            ((ICallbackEventHandler)lightbox).RaiseCallbackEvent("photo1");
            Assert.That(((ICallbackEventHandler)lightbox).GetCallbackResult(), Is.EqualTo("selected photo1"));
        }


        [Test]
        public void PersonaPicturesInGrid_RendersFivePicturesARow_TitledWithTheDisplayNames()
        {
            var personas = Enumerable.Range(1, 7).Select(i => new PersonaInfo { PersonaID = i, PersonaDisplayName = "P" + i }).ToList();

            string html = Render(new PersonaPicturesInGrid(personas));

            var rows = Regex.Matches(html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>().ToList();
            Assert.That(rows.Select(row => Regex.Matches(row.Value, "<td ").Count), Is.EqualTo(new[] { 5, 2 }));
            StringAssert.Contains("title=\"P6\"><img src=\"/CMSModules/Personas/persona.png\" alt=\"P6\" width=\"19\" height=\"19\" />", html);
        }


        [Test]
        public void PersonaPicturesInGrid_RendersNothingForNoPersonas_AndRefusesNull()
        {
            Assert.That(Render(new PersonaPicturesInGrid(new List<PersonaInfo>())), Is.Empty);
            Assert.Throws<ArgumentNullException>(() => new PersonaPicturesInGrid(null));
        }


        [Test]
        public void PreviewSelector_OffersTheSitesPersonas_StartingWithTheStoredOne()
        {
            WebFormsTestSetup.Execute("INSERT INTO Personas_Persona (PersonaID, PersonaName, PersonaDisplayName, PersonaSiteID) VALUES (9201, 'Buyer', 'Buyer', 9101), (9202, 'Seller', 'Seller', 9101)");
            PersonasFactory.GetPreviewPersonaStorage().StorePreviewPersona(PersonaInfoProvider.GetPersonaInfoById(9202));

            var selector = new InitializedSelector();
            selector.Init();

            var button = selector.Controls.OfType<PersonasSelectableButton>().Single();
            Assert.That(selector.Visible, Is.True);
            Assert.That(button.SelectedPersona.PersonaID, Is.EqualTo(9202));
            Assert.That(button.Controls.OfType<DropDownList>().Single().Items.Cast<ListItem>().Select(item => item.Text), Is.EqualTo(new[] { "personas.nopersona", "Buyer", "Seller" }));
        }


        [Test]
        public void PreviewSelector_IsHiddenWithoutPersonasOnTheSite()
        {
            var selector = new InitializedSelector();
            selector.Init();

            Assert.That(selector.Visible, Is.False);
            Assert.That(selector.Controls.Count, Is.EqualTo(0));
        }


        [Test]
        public void StagingServerListExtender_ShowsTheCurrentServerWhenTheGridLoads()
        {
            var grid = new LoadedGrid();
            new StagingServerListControlExtender().Init(grid);

            grid.RaiseLoad();

            StringAssert.Contains("class=\"InfoLabel\">Current server: Staging1</span>", Render(grid));
        }


        private static string Render(Control control)
        {
            var writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }
    }
}
