using System;

namespace PDFCreactiveDoc.Net
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
		}
	}
}
