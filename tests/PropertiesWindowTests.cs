/*
 * Checks that a FloatForm, once initialized with a PDF control, follows the document's selection
 * and names the selected object in its caption. The assembly attribute makes xUnit run every test
 * class here one at a time.
 */
using System;
using System.IO;
using ACPDFCREACTIVEX;
using AxACPDFCREACTIVEX;
using PDFCreactiveDoc.Net;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDFCreactiveDoc.Tests
{
    public class PropertiesWindowTests
    {
        /// <summary>
        /// The sample document is expected next to the test binaries and is shared by the other
        /// test classes.
        /// </summary>
        internal static string Sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.pdfx");

        [Fact]
        public void SelectingAnObjectNamesItInTheCaption()
        {
            AxPDFCreactiveX lAx = new AxPDFCreactiveX();
            FloatForm lForm = new FloatForm();
            lForm.Initialize(lAx);
            PDFCreactiveX lDocument = (PDFCreactiveX)lAx.GetOcx();
            lDocument.OpenDoc(Sample);

            lDocument.SelectedObject = lDocument.Objects[1];

            Assert.Equal("Properties for Rectangle", lForm.Text);
            Assert.Same(lDocument.Objects[1], lForm.SelectedObject);
        }
    }
}
