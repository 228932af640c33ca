using System;
using System.Windows.Forms;

namespace XLokalisten
{
	static class Program
	{
		/// <summary>
		/// The start: runs the single form until it closes.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
