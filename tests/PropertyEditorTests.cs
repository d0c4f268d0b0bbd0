/*
 * Tests cover the property editor inside FloatForm and its parts. Helpers open the sample into a
 * FloatForm and list a category tab's controls in screen order. The tests check tab and group
 * layout, that edits are written back and the object refreshed, and read-only handling. They also
 * check each editor type built directly from a standalone acAttribute through Init, the layout of
 * the buttons selector, metadata loading from a DataTable, coded enum parsing and display-name
 * translation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using AxACPDFCREACTIVEX;
using Cyritra.acControls;
using Cyritra.acPropDlg;
using PDFCreactiveDoc.Net;
using Xunit;

namespace PDFCreactiveDoc.Tests
{
    public class PropertyEditorTests
    {
        /// <summary>
        /// Builds a standalone attribute named X. The test enum value is cast to the attribute's
        /// type enum. aValues takes a coded enum string of slash-separated value and text pairs.
        /// </summary>
        private static acAttribute Attr(EAttributeTypes aType, object aValue, string aValues = null)
        {
            return new acAttribute { Name = "X", Type = (acAttrubuteType)aType, Value = aValue, Values = aValues };
        }

        /// <summary>
        /// The form is initialized before the document is opened. The document is handed back
        /// through the out parameter so tests can select objects on it.
        /// </summary>
        private static FloatForm OpenSample(out PDFCreactiveX aDocument)
        {
            AxPDFCreactiveX lAx = new AxPDFCreactiveX();
            FloatForm lForm = new FloatForm();
            lForm.Initialize(lAx);
            aDocument = (PDFCreactiveX)lAx.GetOcx();
            aDocument.OpenDoc(PropertiesWindowTests.Sample);
            return lForm;
        }

        private static List<Control> Editors(FloatForm aForm, string aCategory)
        {
            // Sorting by Top gives the visual order, with group headers placed between their
            // attributes, so the assertions can list the Text of each control as it appears.
            return aForm.acPropClass.PropCtrl.TabControl.GetContainer(aCategory).Controls.Cast<Control>().OrderBy(c => c.Top).ToList();
        }

        [Fact]
        public void EditingAnAttributeWritesItBackAndRefreshesTheObject()
        {
            PDFCreactiveX lDocument;
            FloatForm lForm = OpenSample(out lDocument);
            object lRefreshed = null;
            // The sender is recorded so the test can check that the edited object is the one
            // refreshed.
            lDocument.ObjectRefresh += (s, e) => lRefreshed = s;
            lDocument.SelectedObject = lDocument.Objects[0];

            // An editor's Text is the attribute's display name, so this finds the editor of the
            // Text attribute.
            acTextBox lText = Editors(lForm, "Text").OfType<acTextBox>().Single(e => e.Text == "Text");
            // Setting Value writes straight to the first attribute of object 0, with no confirm
            // step.
            lText.Value = "Chapter 2";

            Assert.Equal("Chapter 2", lDocument.Objects[0].Attributes[0].Value);
            Assert.Same(lDocument.Objects[0], lRefreshed);

            lForm.Show();
            lForm.Close();
            // Closing hides the form, yet the caption still follows a later selection.
            Assert.False(lForm.Visible);
            lDocument.SelectedObject = lDocument.Objects[1];
            Assert.Equal("Properties for Rectangle", lForm.Text);
        }

        [Fact]
        public void TabsFollowCategoriesAndGroupsWithoutHiddenOrUnknownAttributes()
        {
            PDFCreactiveX lDocument;
            FloatForm lForm = OpenSample(out lDocument);
            lDocument.SelectedObject = lDocument.Objects[1];
            acTabControl lTabs = lForm.acPropClass.PropCtrl.TabControl;

            // Tabs are acButton controls named after their category, and sorting by Left gives
            // their order.
            Assert.Equal(new[] { "Graphics", "Advanced" }, lTabs.Controls.OfType<acButton>().OrderBy(b => b.Left).Select(b => b.Name));
            Assert.Equal(new[] { "Size & Position", "Left", "Top", "Style", "Fill colour", "Opacity", "Stroke", "Line width", "Line style" },
                Editors(lForm, "Graphics").Select(e => e.Text));
            // InternalId is hidden by option bit 1 and Tag has no metadata.
            Assert.Equal(new[] { "Behaviour", "Visible" }, Editors(lForm, "Advanced").Select(e => e.Text));
            // Group headers are the acSplitter controls and are expected in bold.
            Assert.All(Editors(lForm, "Graphics").OfType<acSplitter>(), h => Assert.True(h.Font.Bold));
        }

        [Fact]
        public void EditorBackgroundFollowsItsSizeAndItsParentsImage()
        {
            // A red-to-red gradient makes every pixel of the panel red, so a red pixel in the
            // box's Image shows that the background comes from the parent.
            acGradientPanel lPanel = new acGradientPanel { Size = new Size(300, 100), Color1 = Color.Red, Color2 = Color.Red };
            acTextBox lBox = new acTextBox();
            lPanel.Controls.Add(lBox);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)lBox.Image).GetPixel(5, 5).ToArgb());

            lBox.Width = 250;
            lPanel.Color1 = Color.Blue;
            lPanel.Color2 = Color.Blue;

            // After the resize and the recolour, the image is expected to match the new client
            // size and to show blue.
            Assert.Equal(lBox.ClientSize, lBox.Image.Size);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)lBox.Image).GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void ReadOnlyAttributesShowTheirValueAndRefuseEdits()
        {
            PDFCreactiveX lDocument;
            FloatForm lForm = OpenSample(out lDocument);
            lDocument.SelectedObject = lDocument.Objects[0];
            // CreationDate is read-only in the metadata, Name through option bit 2.
            foreach (acTextBox lBox in new[] { Editors(lForm, "Metadata").OfType<acTextBox>().Single(), Editors(lForm, "Advanced").OfType<acTextBox>().Single() })
            {
                // Each editor is written "changed" and must keep its earlier value. The checks
                // that follow confirm the attributes on the document are unchanged as well.
                string lBefore = lBox.Value;
                lBox.Value = "changed";
                Assert.Equal(lBefore, lBox.Value);
            }
            Assert.Equal("2026-12-14", lDocument.Objects[0].Attributes[6].Value);
            Assert.Equal("Heading1", lDocument.Objects[0].Attributes[5].Value);
        }

        [Fact]
        public void AnotherObjectKeepsTheChosenTabAndTheFirstGetsItsUndoBack()
        {
            PDFCreactiveX lDocument;
            FloatForm lForm = OpenSample(out lDocument);
            lDocument.SelectedObject = lDocument.Objects[0];
            acTabControl lTabs = lForm.acPropClass.PropCtrl.TabControl;
            Control lAdvanced = lTabs.Controls["Advanced"];
            // Control.OnClick is not public, so reflection calls it to act as a click on the
            // Advanced tab.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lAdvanced, new object[] { EventArgs.Empty });
            Assert.Equal(1, lDocument.Objects[0].UndoEnabled);

            lDocument.SelectedObject = lDocument.Objects[1];

            Assert.Equal("Advanced", lTabs.SelectedCategory);
            // The chosen tab carries over to the new object. UndoEnabled is cleared on object 0
            // and set on object 1, which is now shown.
            Assert.Equal(0, lDocument.Objects[0].UndoEnabled);
            Assert.Equal(1, lDocument.Objects[1].UndoEnabled);
        }

        [Fact]
        public void TextCheckAndComboEditorsWriteTheirTypeUnlessReadOnly()
        {
            acAttribute lText = Attr(EAttributeTypes.ATTR_BSTR, "old");
            acTextBox lTextBox = new acTextBox();
            // A false second argument lets the editor write. The cases with true show that writes
            // are then ignored.
            lTextBox.Init(lText, false, 0, 0);
            lTextBox.Value = "new";
            Assert.Equal("new", lText.Value);
            // CancelEdition puts back the value the attribute held at Init.
            lTextBox.CancelEdition();
            Assert.Equal("old", lText.Value);

            acAttribute lBool = Attr(EAttributeTypes.ATTR_BOOL, true);
            acCheckBox lCheckBox = new acCheckBox();
            lCheckBox.Init(lBool, false, 0, 0);
            ((IacBoolEditor)lCheckBox).Value = false;
            Assert.Equal(false, lBool.Value);
            acAttribute lFixedBool = Attr(EAttributeTypes.ATTR_BOOL, true);
            lCheckBox = new acCheckBox();
            lCheckBox.Init(lFixedBool, true, 0, 0);
            ((IacBoolEditor)lCheckBox).Value = false;
            Assert.Equal(true, lFixedBool.Value);

            // The coded string gives the values 0, 1 and 2 for Solid, Dashed and Dotted.
            acAttribute lEnum = Attr(EAttributeTypes.ATTR_ENUM, 0, "/0Solid/1Dashed/2Dotted");
            acComboBox lCombo = new acComboBox();
            lCombo.Init(lEnum, false, 0, 0);
            ((IacEnumEditor)lCombo).Value = 2;
            Assert.Equal(2, lEnum.Value);
            ((IacEnumEditor)lCombo).Value = 7;
            // Seven is not among the coded values, so the attribute keeps 2 and the editor reports
            // -1.
            Assert.Equal(2, lEnum.Value);
            Assert.Equal(-1, ((IacEnumEditor)lCombo).Value);
            acAttribute lFixedEnum = Attr(EAttributeTypes.ATTR_ENUM, 0, "/0Solid/1Dashed/2Dotted");
            lCombo = new acComboBox();
            lCombo.Init(lFixedEnum, true, 0, 0);
            ((IacEnumEditor)lCombo).Value = 2;
            Assert.Equal(0, lFixedEnum.Value);
        }

        [Fact]
        public void NumberSliderAndButtonEditorsWriteShortIntOrFloatByTypeUnlessReadOnly()
        {
            // The attribute type decides the boxed type written. An I2 attribute receives short 5
            // from the int interface.
            acAttribute lShort = Attr(EAttributeTypes.ATTR_I2, (short)3);
            acNumericUpDown lNumber = new acNumericUpDown();
            lNumber.Init(lShort, false, 0, 10);
            ((IacIntEditor)lNumber).Value = 5;
            Assert.Equal((short)5, lShort.Value);
            // A double of 2.5 is stored as float 2.5f on an R4 attribute.
            acAttribute lFloat = Attr(EAttributeTypes.ATTR_R4, 1.5f);
            lNumber = new acNumericUpDown();
            lNumber.Init(lFloat, true, 0, 10);
            ((IacFloatEditor)lNumber).Value = 2.5;
            Assert.Equal(1.5f, lFloat.Value);
            // A new, writable editor on the same attribute succeeds where the read-only one did
            // not.
            lNumber = new acNumericUpDown();
            lNumber.Init(lFloat, false, 0, 10);
            ((IacFloatEditor)lNumber).Value = 2.5;
            Assert.Equal(2.5f, lFloat.Value);

            acAttribute lInt = Attr(EAttributeTypes.ATTR_I4, 80);
            acSliderStd lSlider = new acSliderStd();
            lSlider.Init(lInt, false, 0, 100);
            // The slider writes an int to the I4 attribute. The read-only R4 case below keeps 4f.
            lSlider.Value = 30;
            Assert.Equal(30, lInt.Value);
            acAttribute lFixedFloat = Attr(EAttributeTypes.ATTR_R4, 4f);
            lSlider = new acSliderStd();
            lSlider.Init(lFixedFloat, true, 0, 100);
            lSlider.Value = 30;
            Assert.Equal(4f, lFixedFloat.Value);

            // With coded values on an I2 attribute, the buttons selector writes a short.
            // CancelEdition restores short 0.
            acAttribute lShortEnum = Attr(EAttributeTypes.ATTR_I2, (short)0, "/0Left/1Center/2Right");
            acButtonsSelector lButtons = new acButtonsSelector();
            lButtons.Init(lShortEnum, false, 0, 0);
            lButtons.Value = 2;
            Assert.Equal((short)2, lShortEnum.Value);
            lButtons.CancelEdition();
            Assert.Equal((short)0, lShortEnum.Value);
        }

        [Fact]
        public void ColourAndFontEditorsWriteColorrefAndFontText()
        {
            acAttribute lColour = Attr(EAttributeTypes.ATTR_COLOR, 0);
            acColorSelector lColourSelector = new acColorSelector();
            lColourSelector.Init(lColour, false, 0, 0);
            lColourSelector.Value = Color.Red;
            // Red is stored as a COLORREF, 0x000000FF, with red in the low byte.
            // Color.Red.ToArgb() is 0xFFFF0000, with red in bits 16 to 23.
            Assert.Equal(0x000000FF, lColour.Value);
            acAttribute lFixedColour = Attr(EAttributeTypes.ATTR_COLOR, 0);
            lColourSelector = new acColorSelector();
            lColourSelector.Init(lFixedColour, true, 0, 0);
            lColourSelector.Value = Color.Red;
            Assert.Equal(0, lFixedColour.Value);

            // The font text is read as face Arial, size 12 and weight 700, where 700 is the bold
            // weight.
            acAttribute lFont = Attr(EAttributeTypes.ATTR_FONT, "Arial,12,700,0,0,");
            acFontSelector lFontSelector = new acFontSelector();
            lFontSelector.Init(lFont, false, 0, 0);
            Assert.True(lFontSelector.Value.Bold);
            Assert.Equal(12f, lFontSelector.Value.Size);
            Font lItalic = new Font(FontFamily.GenericSerif, 9, FontStyle.Italic);
            lFontSelector.Value = lItalic;
            // The chosen font object itself is shown on the selector's image button.
            Assert.Same(lItalic, lFontSelector.Controls.OfType<acImageButton>().Single().Font);
            lFont.Value = "changed";
            // CancelEdition restores the text held at Init, even after the attribute was changed
            // from outside.
            lFontSelector.CancelEdition();
            Assert.Equal("Arial,12,700,0,0,", lFont.Value);

            // Sizes keep a decimal point where the culture writes a comma.
            System.Globalization.CultureInfo lCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German formatting writes decimals with a comma. "10.5" must still parse as 10.5, and
            // writing it back must keep the point.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                lFontSelector.Init(Attr(EAttributeTypes.ATTR_FONT, "Arial,10.5,400,0,0,"), false, 0, 0);
                Assert.Equal(10.5f, lFontSelector.Value.Size);
                object[] lArguments = { lFontSelector.Value, null };
                // ParseFontToStr is not public and returns its text through its second parameter,
                // which reflection leaves in lArguments[1].
                typeof(acFontSelector).GetMethod("ParseFontToStr", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lFontSelector, lArguments);
                Assert.EndsWith(",10.5,400,0,0,", (string)lArguments[1]);
            }
            finally
            {
                // The thread culture is restored in finally so a failing assertion cannot leave it
                // set for later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = lCulture;
            }
        }

        [Fact]
        public void ButtonsSelectorWithSixValuesStartsEachRowAtTheRightEdgeWithoutOverlap()
        {
            acButtonsSelector lButtons = new acButtonsSelector();
            // There are six entries, A to F.
            lButtons.Init(Attr(EAttributeTypes.ATTR_ENUM, 0, "/0A/1B/2C/3D/4E/5F"), false, 0, 0);
            Dictionary<string, acImageButton> lByText = lButtons.Controls.OfType<acImageButton>().ToDictionary(b => b.Text);

            // The rows are right-aligned, with a 23 pixel row step. D ends the first row (A to D)
            // and F ends the second (E and F). Both rows start their last button 50 pixels left of
            // the selector's right edge.
            Assert.Equal(lButtons.Width - 50, lByText["F"].Left);
            Assert.Equal(lButtons.Width - 50, lByText["D"].Left);
            Assert.Equal(lByText["D"].Top + 23, lByText["F"].Top);
            Assert.Equal(lByText["D"].Top, lByText["A"].Top);
            Assert.Equal(lByText["F"].Top, lByText["E"].Top);
        }

        [Fact]
        public void ButtonsSelectorPushesTheButtonOfTheValueOrIndexSet()
        {
            // The coded values are 10 and 20 rather than indexes 0 and 1.
            acAttribute lSize = Attr(EAttributeTypes.ATTR_ENUM, 10, "/10Small/20Big");
            acButtonsSelector lButtons = new acButtonsSelector();
            lButtons.Init(lSize, false, 0, 0);

            lButtons.Value = 20;
            // Setting Value to 20 pushes only the Big button.
            Assert.Equal(new[] { "Big" }, lButtons.Controls.OfType<acImageButton>().Where(b => b.ButtonState == ButtonState.Pushed).Select(b => b.Text));
            lButtons.Index = 0;
            // Index 0 picks the first entry, writes its value 10 to the attribute and pushes only
            // Small.
            Assert.Equal(10, lSize.Value);
            Assert.Equal(new[] { "Small" }, lButtons.Controls.OfType<acImageButton>().Where(b => b.ButtonState == ButtonState.Pushed).Select(b => b.Text));
        }

        /// <summary>
        /// The subclass exists only so the test can call LoadDataTable from outside
        /// acAttributeData.
        /// </summary>
        private class AttributeTable : acAttributeData
        {
            public static Dictionary<string, Dictionary<EAttributeTypes, acAttributeData>> Load(DataTable aTable)
            {
                return LoadDataTable(aTable);
            }
        }

        [Fact]
        public void AttributeTableDropsBadRowsLetsLaterDuplicatesWinAndDefaultsEmptyBounds()
        {
            DataTable lTable = new DataTable("Attribute");
            foreach (string lColumn in new[] { "Name", "Type", "Group", "Multi", "MaxValue", "MinValue", "ReadOnly", "GuiEditor" })
                lTable.Columns.Add(lColumn, typeof(string));
            // The two Width rows share a name and type, Broken has no GuiEditor, and Kind names an
            // unknown type.
            lTable.Rows.Add("Width", "ATTR_I4", "General", "", "10", "1", "", "acNumericUpDown");
            lTable.Rows.Add("Width", "ATTR_I4", "Style", "", "", "", "true", "acSliderStd");
            lTable.Rows.Add("Broken", "ATTR_I4", "General", "", "", "", "", "");
            lTable.Rows.Add("Kind", "NOT_A_TYPE", "General", "", "", "", "", "acTextBox");

            var lData = AttributeTable.Load(lTable);

            // Only Width remains, keyed by name and then by type.
            Assert.Equal(new[] { "Width" }, lData.Keys);
            acAttributeData lWidth = lData["Width"][EAttributeTypes.ATTR_I4];
            // The later Width row wins: group Style, a slider editor and read-only.
            Assert.Equal(EAttributeGroups.Style, lWidth.Group);
            Assert.Equal(EGuiEditors.acSliderStd, lWidth.GuiEditor);
            Assert.True(lWidth.ReadOnly);
            // Empty bounds default to int.MaxValue and 0.
            Assert.Equal(int.MaxValue, lWidth.MaxValue);
            Assert.Equal(0, lWidth.MinValue);
        }

        [Fact]
        public void CodedEnumsParseValuesAndAliases()
        {
            string[] lAliases;
            int[] lValues;
            // Each entry follows a slash. A leading number, minus sign included, becomes the value
            // and the rest becomes the alias. xBad has no number, so its value is int.MinValue and
            // its alias keeps the whole text.
            acTools.ParseStrEnum("/0None/-1Auto/xBad", out lAliases, out lValues);
            Assert.Equal(new[] { "None", "Auto", "xBad" }, lAliases);
            Assert.Equal(new[] { 0, -1, int.MinValue }, lValues);

            // Without a leading slash, both outputs are null.
            acTools.ParseStrEnum("0None/1Auto", out lAliases, out lValues);
            Assert.Null(lAliases);
            Assert.Null(lValues);
        }

        [Fact]
        public void TranslatorGivesDisplayNamesAndFallsBackToTheName()
        {
            // Category code A maps to Text, group Size_Position maps to "Size & Position", and an
            // attribute without a translation keeps its own name.
            Assert.Equal("Text", acTranslator.GetCategoryName("A"));
            Assert.Equal("Size & Position", acTranslator.GetGroupName("Size_Position"));
            Assert.Equal("Text colour", acTranslator.GetAttributeName("TextColor"));
            Assert.Equal("Unknown", acTranslator.GetAttributeName("Unknown"));
        }
    }
}
