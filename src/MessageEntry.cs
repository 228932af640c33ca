using System;
using System.Drawing;

namespace XLokalisten
{
	/// <summary>
	/// Entry of the message list kept in Form1._liste.
	/// </summary>
	public class MessageEntry
	{
	}

	// The list loaders run on a worker thread and hand these to Invoke, so that the list is
	// changed on the form's thread.
	public delegate void SeperatorAdder(int index);
	public delegate void MessageAdder(lokalisten.Message m, Bitmap pic, int counter);
	public delegate void CursorSetter();
}
