using System.Collections.Generic;

using NUnit.Framework;

namespace WPFFramework.Tests
{
    [TestFixture]
    public class DialogViewModelTests
    {
        [Test]
        public void Buttons_CloseTheDialogWithTheirResult()
        {
            var dialog = new DialogViewModel("closedialog.header", null);
            var results = new List<bool>();
            dialog.DialogClosed += (sender, args) => results.Add(args.DialogResult);

            dialog.PositiveCommand.Execute(dialog);
            dialog.NegativeCommand.Execute(dialog);

            CollectionAssert.AreEqual(new[] { true, false }, results);
            Assert.IsFalse(dialog.PositiveCommand.CanExecute(null));
        }
    }
}
