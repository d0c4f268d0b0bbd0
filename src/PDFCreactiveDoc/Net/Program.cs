using System;
using System.Windows.Forms;
using Cyritra.acControls;

namespace PDFCreactiveDoc.Net
{
	static class Program
	{
		/// <summary>
		/// Starts the main window with the bookmarks and thumbnails plug-ins, on the document named
		/// on the command line if there is one.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			MainForm lMainForm = new MainForm(new acBookmarksPlugin(), new acThumbnailsPlugin());
			if (args.Length > 0)
				lMainForm.OpenDocument(args[0]);
			Application.Run(lMainForm);
		}
	}
}
