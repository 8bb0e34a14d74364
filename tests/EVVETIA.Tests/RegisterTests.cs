using System;
using System.Linq;
using System.Windows.Forms;

using InstallationHelper;

using NUnit.Framework;

namespace EVVETIA.Tests
{
    /// <summary>
    /// Registering and editing instances through FormRegister, as the main window opens it.
    /// </summary>
    public class RegisterTests : EvvetiaTestBase
    {
        private static void Fill(FormRegister form, string name, string url, string path)
        {
            Get<TextBox>(form, "txtName").Text = name;
            Get<TextBox>(form, "txtURL").Text = url;
            Get<TextBox>(form, "txtPath").Text = path;
            Get<CheckBox>(form, "chkShowList").Checked = true;
        }


        [Test]
        public void Register_AddsTrimmedInstanceOfItsVersion()
        {
            Main main = OpenMain();
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");
            string path = CreateInstance("site1", "12.0");

            using (var form = new FormRegister(list, Guid.Empty))
            {
                Fill(form, " site1 ", " http://localhost/site1 ", path);
                form.DialogResult = DialogResult.OK;
                Click(form, "btnOK_Click");

                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
            }

            WebProjectItem item = list.Items.Single();
            Assert.That(item.Name, Is.EqualTo("site1"));
            Assert.That(item.URL, Is.EqualTo("http://localhost/site1"));
            Assert.That(item.Version.MainVersion, Is.EqualTo("12.0"));
            Assert.That(item.ShowList, Is.True);
        }


        [TestCase("", "FormRegister.urlisempty")]
        [TestCase("ftp://localhost/site1", "FormRegister.httporhttpsprotocolrequired")]
        public void Register_RefusesMissingOrNonHttpUrl(string url, string message)
        {
            Main main = OpenMain();
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");
            AnswerMessageBoxes(DialogResult.OK);

            using (var form = new FormRegister(list, Guid.Empty))
            {
                Fill(form, "site1", url, CreateInstance("site1", "12.0"));
                form.DialogResult = DialogResult.OK;
                Click(form, "btnOK_Click");

                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.None));
            }

            Assert.That(Messages, Is.EqualTo(new[] { ResHelper.GetString(message) }));
            Assert.That(list.Items, Is.Empty);
        }


        [Test]
        public void Register_RefusesVersionOutsideTheSupportedRange()
        {
            Main main = OpenMain();
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");
            AnswerMessageBoxes(DialogResult.OK);

            using (var form = new FormRegister(list, Guid.Empty))
            {
                Fill(form, "old", "http://localhost/old", CreateInstance("old", "10.0"));
                Click(form, "btnOK_Click");
            }

            Assert.That(Messages, Is.EqualTo(new[] { ResHelper.GetString("FormRegister.notsupportedversion", "10.0") }));
            Assert.That(list.Items, Is.Empty);
        }


        [Test]
        public void Edit_LoadsTheInstanceAndUpdatesIt()
        {
            string path = CreateInstance("site1", "12.0");
            WebProjectItem item = Item("site1", path);
            Main main = OpenMain(item);
            WebProjectList list = Get<WebProjectList>(main, "ProjectList");
            Guid guid = list.Items.Single().GUID;

            using (var form = new FormRegister(list, guid))
            {
                Assert.That(Get<TextBox>(form, "txtURL").Text, Is.EqualTo("http://localhost/site1"));
                Assert.That(form.Text, Is.EqualTo(ResHelper.GetString("FormRegister.titleupdate")));

                Get<TextBox>(form, "txtName").Text = "renamed ";
                Click(form, "btnOK_Click");
            }

            Assert.That(list.Items.Single().Name, Is.EqualTo("renamed"));
            Assert.That(list.Items.Single().GUID, Is.EqualTo(guid));
        }
    }
}
