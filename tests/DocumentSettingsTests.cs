/*
 * Tests drive the document settings dialog over the PDF ActiveX control. ShowDialog puts known
 * security settings on the document and shows the dialog without blocking. Find locates controls
 * by name at any depth. The first two tests read or set those controls, press OK, and compare the
 * dialog's result with the document's properties afterwards. A third test parses a coded enum
 * string into a StringsLinkedList.
 */
using System.Linq;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using AxACPDFCREACTIVEX;
using PDFCreactiveDoc.Net;
using Xunit;

namespace PDFCreactiveDoc.Tests
{
    public class DocumentSettingsTests
    {
        /// <summary>
        /// Searching with true covers nested containers such as tab pages. Single throws when no
        /// control or more than one control has the name, so a renamed or duplicated control fails
        /// the test here.
        /// </summary>
        private static T Find<T>(Control aParent, string aName) where T : Control
        {
            return (T)aParent.Controls.Find(aName, true).Single();
        }

        /// <summary>
        /// The document is given its settings before the dialog is constructed, so the first test
        /// can expect to see them in the controls. Show returns at once, unlike a modal dialog,
        /// which lets the test keep working on the controls.
        /// </summary>
        private static acDocSettingsDialog ShowDialog(PDFCreactiveX aDocument, AxPDFCreactiveX aAx)
        {
            aDocument.ProtectionLevel = 2;
            aDocument.OwnerPassword = "owner";
            aDocument.UserPassword = "user";
            aDocument.EnablePrinting = true;
            aDocument.EnableCopying = true;
            acDocSettingsDialog lDialog = new acDocSettingsDialog(aAx);
            lDialog.Show();
            return lDialog;
        }

        [Fact]
        public void SecurityTabShowsTheDocumentsSettingsAndOkWritesThemBack()
        {
            AxPDFCreactiveX lAx = new AxPDFCreactiveX();
            // The tests set and read properties on the underlying COM object, while the dialog is
            // handed the wrapper.
            PDFCreactiveX lDocument = (PDFCreactiveX)lAx.GetOcx();
            acDocSettingsDialog lDialog = ShowDialog(lDocument, lAx);

            ComboBox lProtection = Find<ComboBox>(lDialog, "comboBoxDocumentProtection");
            // Protection level 2, set in ShowDialog, is expected to appear as this entry.
            Assert.Equal("128 bit encryption", lProtection.Text);
            // The confirmation box is expected to be prefilled with the owner password.
            Assert.Equal("owner", Find<TextBox>(lDialog, "textBoxOwnerPasswordConfirm").Text);
            Assert.Equal("user", Find<TextBox>(lDialog, "textBoxUserPassword").Text);
            // ShowDialog never sets changing, so this box starts unchecked.
            Assert.False(Find<CheckBox>(lDialog, "checkBoxChanging").Checked);
            Assert.True(Find<CheckBox>(lDialog, "checkBoxPrinting").Checked);
            Assert.True(Find<CheckBox>(lDialog, "checkBoxCopying").Checked);

            // After OK, index 1 is expected to become ProtectionLevel 1.
            lProtection.SelectedIndex = 1;
            Find<TextBox>(lDialog, "textBoxUserPassword").Text = "new";
            // The password and its confirmation match, so OK is accepted. The owner boxes are left
            // alone, so the document keeps "owner".
            Find<TextBox>(lDialog, "textBoxUserPasswordConfirm").Text = "new";
            Find<CheckBox>(lDialog, "checkBoxPrinting").Checked = false;
            Find<CheckBox>(lDialog, "checkBoxModifyingFields").Checked = true;
            Find<Button>(lDialog, "buttonOK").PerformClick();

            Assert.Equal(DialogResult.OK, lDialog.DialogResult);
            Assert.Equal(1, lDocument.ProtectionLevel);
            Assert.Equal("owner", lDocument.OwnerPassword);
            Assert.Equal("new", lDocument.UserPassword);
            Assert.False(lDocument.EnablePrinting);
            // Copying was never touched, so it stays enabled.
            Assert.True(lDocument.EnableCopying);
            Assert.True(lDocument.EnableModifyingFields);
        }

        [Fact]
        public void OkRefusesWhenAConfirmationDiffers()
        {
            AxPDFCreactiveX lAx = new AxPDFCreactiveX();
            PDFCreactiveX lDocument = (PDFCreactiveX)lAx.GetOcx();
            acDocSettingsDialog lDialog = ShowDialog(lDocument, lAx);
            // Only the owner box changes, so it no longer matches its confirmation, which still
            // holds "owner".
            Find<TextBox>(lDialog, "textBoxOwnerPassword").Text = "other";
            Find<CheckBox>(lDialog, "checkBoxPrinting").Checked = false;
            bool lTold = false;
            // OK is expected to open a modal message box that blocks PerformClick. A WinForms
            // timer ticks on the same thread inside that box's message loop. It stops itself so it
            // runs only once, closes any modal form and records that one was shown.
            Timer lTimer = new Timer { Interval = 200 };
            lTimer.Tick += delegate
            {
                lTimer.Stop();
                // OpenForms is copied first because closing a form changes that collection during
                // the loop.
                foreach (Form lForm in Application.OpenForms.Cast<Form>().ToList())
                    if (lForm.Modal)
                    {
                        lTold = true;
                        lForm.Close();
                    }
            };
            lTimer.Start();

            Find<Button>(lDialog, "buttonOK").PerformClick();

            Assert.True(lTold);
            // The dialog stays open, and neither the owner password nor the unchecked printing box
            // reaches the document.
            Assert.True(lDialog.Visible);
            Assert.Equal("owner", lDocument.OwnerPassword);
            Assert.True(lDocument.EnablePrinting);
            // The dialog was shown without blocking, so it has to be closed explicitly.
            lDialog.Close();
        }

        [Fact]
        public void EnumTextBecomesValuesAndTrimmedTextsEndingInAnEmptyNode()
        {
            // Trace: the text splits at each slash into the values 0, 1.5 and 2, with the texts
            // trimmed to None, Half and Full. A final node with a null string and a null next ends
            // the list. An empty string yields null.
            StringsLinkedList lList = StringsLinkedList.ParseEnumsStringIntoStringsLinkedList("/0 None/1.5 Half /2 Full");

            Assert.Equal("None", lList.theString);
            Assert.Equal(0m, lList.theEnumVal);
            Assert.Equal("Half", lList.next.theString);
            Assert.Equal(1.5m, lList.next.theEnumVal);
            Assert.Equal("Full", lList.next.next.theString);
            Assert.Equal(2m, lList.next.next.theEnumVal);
            Assert.Null(lList.next.next.next.theString);
            Assert.Null(lList.next.next.next.next);
            Assert.Null(StringsLinkedList.ParseEnumsStringIntoStringsLinkedList(""));
        }
    }
}
