using System.Windows.Forms;

namespace PDFCreactiveDoc.Net
{
	/// <summary>
	/// One tab of the document settings: the hosting dialog sets m_pdf, and the tab moves settings
	/// between the document and its controls in UpdateData.
	/// </summary>
	public class acDocSettingsTab : UserControl
	{
		public AxACPDFCREACTIVEX.AxPDFCreactiveX m_pdf;
		public bool m_formLoaded;

		/// <summary>
		/// With false, copies the document's settings into the controls; with true, writes the
		/// controls back into the document. Returns false when the settings can't be saved.
		/// </summary>
		public virtual bool UpdateData(bool aSaveAndValidate)
		{
			return true;
		}
	}
}
