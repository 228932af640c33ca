/*
 * A messaging client form that handles login, then lists, reads, answers, writes and deletes
 * messages through the shared Operator._OPERATOR object. Each screen is built by clearing
 * mainPanel and adding either a KListControl or a MessageView. List loads run on the worker thread
 * held in t, which posts every entry to the UI thread with Invoke. The text of the left soft key
 * but_main1 records which screen is shown and picks the next action in handleLeftClick. The
 * picture cache _photos and the item-to-message maps _dic and checkitems are shared between the UI
 * thread and the workers. Login through button1_Click must succeed first, since it enables both
 * soft keys and builds the friends menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using System.Collections.Generic;
using System.Net;

namespace XLokalisten
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem but_main1;
		private System.Windows.Forms.MenuItem but_main2;
		private System.Windows.Forms.MainMenu mainMenu2;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem but_exit;
		private System.Windows.Forms.MenuItem but_news;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.MenuItem but_newmessage;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private MichyPrima.ManilaDotNetSDK.ManilaNewTextBox box_pass;
		private MichyPrima.ManilaDotNetSDK.ManilaNewTextBox box_uname;
		private MichyPrima.ManilaDotNetSDK.ManilaButton button1;
		private MichyPrima.ManilaDotNetSDK.ManilaButton button2;
		private System.Windows.Forms.ContextMenu contextmenu;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Profile pictures keyed by their URL, filled by both the load workers and the message
		/// views; a URL already present is reused instead of being fetched again.
		/// </summary>
		private Dictionary<string, Bitmap> _photos;

		private List<MessageEntry> _liste;
		private MichyPrima.ManilaDotNetSDK.KListControl messagelist;
		/// <summary>
		/// Maps each "Neue Nachricht" submenu entry built at login to its friend profile, so
		/// me_Click can find the recipient from its sender.
		/// </summary>
		private Dictionary<MenuItem,lokalisten.Profile> _friends;
		private MichyPrima.ManilaDotNetSDK.ManilaHeader header;
		/// <summary>
		/// The running list-load thread, or null when none runs; handlers that start a load return
		/// early while it is non-null.
		/// </summary>
		private System.Threading.Thread t;
		/// <summary>
		/// Checkbox entries of the delete list mapped to their messages; rebuilt by mi_Click and
		/// read by the "Löschen" branch of handleLeftClick.
		/// </summary>
		private Dictionary<ManilaPanelCheckBoxItem, lokalisten.Message> checkitems;
		/// <summary>
		/// Plain list entries mapped to their messages, for item_OnClick; replaced whenever a new
		/// list is built.
		/// </summary>
		private Dictionary<ManilaPanelItem, lokalisten.Message> _dic;

		public Form1()
		{
			// Must run first, since initializeApplication writes into the text boxes it creates.
			InitializeComponent();
			
			//init bitmaps
			_photos = new Dictionary<string, Bitmap>();
			_liste = new List<MessageEntry>();
			_friends = new Dictionary<MenuItem, lokalisten.Profile>();
		

			initializeApplication();
			
			// A single "Löschen" entry; the message lists attach this menu, and choosing it
			// switches to the checkbox list through mi_Click.
			contextmenu = new ContextMenu();
			MenuItem deleteitem = new MenuItem();
			deleteitem.Text = "Löschen";
			deleteitem.Click += new EventHandler(mi_Click);
			contextmenu.MenuItems.Add(deleteitem);
		}

		private void mi_Click(object sender, EventArgs e)
		{
			// Like the left key, this waits until a running list load has ended.
			if (t != null)
			{
				return;
			}
			// A fresh map, so the delete branch only finds entries of the list built now.
			checkitems = new Dictionary<ManilaPanelCheckBoxItem,lokalisten.Message>();
			Cursor.Current = Cursors.WaitCursor;
			mainPanel.Controls.Clear();
			messagelist = new KListControl();
			messagelist.Dock = DockStyle.Fill;
			ManilaPanelSeparatorItem sep = new ManilaPanelSeparatorItem();
			sep.Text = "ungelesen";
			sep.YIndex = 0;
			// With this text, the next left-key press runs the delete branch of handleLeftClick.
			but_main1.Text = "Löschen";
			header.Text = "Löschen";
			messagelist.AddItem(sep);
			mainPanel.Controls.Add(messagelist);
			// The worker adds checkbox entries rather than clickable ones.
			t = new System.Threading.Thread(new System.Threading.ThreadStart(showMessagesToDelete ));
			t.Priority = System.Threading.ThreadPriority.BelowNormal;
			t.Start();
		}

 



		private void initializeApplication()
		{
			// Fills the login boxes with the credentials that Operator._OPERATOR already holds.
			box_uname.Text = Operator._OPERATOR._uname;
			box_pass.Text = Operator._OPERATOR._pass;
		}
		
		private void connect()
		{
			
		}

		private void me_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Operator._OPERATOR.login();
			

			// Stops a list load so its worker does not keep adding entries to a list that is about
			// to be removed; clearing t unlocks the left key again.
			if (t != null)
			{
				try
				{
					t.Abort();
				}
				catch(Exception ex)
				{
					;
				}
				t = null;
			}

			MenuItem mi = (MenuItem) sender;

			// The sender is one of the menu items made in button1_Click, so it is always a key of
			// _friends.
			lokalisten.Profile p = _friends[mi];
			
			header.Text = "Schreiben";
			but_main1.Text = "Senden";

			MessageView mv = new MessageView();
			lokalisten.Message m = new lokalisten.Message();
			// "Senden" passes Messagedata.UserId as the target of sendMessage, so a new message
			// stores the friend's profile Id here, as a received one holds its sender's.
			m.UserId = p.Id;
			mv.lab_from.Text = p.Nick;
			mv.Messagedata = m;
			mv.lab_from.Text = "An: " + p.Nick;

			if (_photos.ContainsKey(p.PhotoUrl))
			{
				mv.picture.Image = _photos[p.PhotoUrl];
			}
			else
			{
				// The response is closed once the picture is copied out of it; a picture that
				// cannot be fetched leaves the view without one.
				try
				{
					Bitmap bm;
					using (WebResponse wr = System.Net.WebRequest.Create(p.PhotoUrl).GetResponse())
					using (Bitmap b = new Bitmap(wr.GetResponseStream()))
						bm = new Bitmap(b);
					_photos.Add(p.PhotoUrl, bm);
					mv.picture.Image = bm;
				}
				catch(Exception ex)
				{
					;
				}
			}	


			mainPanel.Controls.Clear();
			mainPanel.Controls.Add(mv);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Shows a received message read-only, with "Antworten" on the left key, and fetches the
		/// sender's picture into _photos when it is not cached.
		/// </summary>
		private void me_clicked(lokalisten.Message m)
		{
			
			Operator._OPERATOR.login();
			if (t != null)
			{
				try
				{
					t.Abort();
				}
				catch(Exception ex)
				{
					;
				}
				
			}
			header.Text = "Nachricht";
			but_main1.Text = "Antworten";
			MessageView mv = new MessageView();
			mv.Messagedata = m;
			mv.lab_from.Text = "Von: " + m.Nick;
			mv.lab_subject.Text = m.Subject;
			// Line breaks arrive as "\n", while a Windows text box needs "\r\n" to show them.
			mv.box_text.Text = m.Body.Replace("\n","\r\n");
			mv.box_text.Enabled = false;
			mv.lab_subject.Enabled = false;

			if (_photos.ContainsKey(m.PhotoUrl))
			{
				mv.picture.Image = _photos[m.PhotoUrl];
			}
			else
			{
				Bitmap bm = new Bitmap(System.Net.WebRequest.Create(m.PhotoUrl).GetResponse().GetResponseStream());
				_photos.Add(m.PhotoUrl, bm);
				mv.picture.Image = bm;
			}	


			mainPanel.Controls.Clear();
			mainPanel.Controls.Add(mv);
		}

		/// <summary>
		/// The left soft key is one button whose text is the view state: "Empfangen", "Antworten",
		/// "Senden" and "Löschen" each select a branch below. While a list load runs, t is non-null
		/// and the key does nothing, nor do Menü → "Nachrichten" and the context entry; the workers
		/// clear t after the last entry has been added or when the load fails, and opening a
		/// message or a new one aborts the load and clears t.
		/// </summary>
		private void handleLeftClick(object sender, System.EventArgs e)
		{	
			if (t != null)
			{
				return;
			}
			// The key's current text selects the branch, so every screen that sets but_main1.Text
			// also decides what the next press does.
			if (((MenuItem)sender).Text == "Empfangen")
			{
				Cursor.Current = Cursors.WaitCursor;
				mainPanel.Controls.Clear();
				messagelist = new KListControl();
				messagelist.ContextMenu = contextmenu;
				messagelist.Dock = DockStyle.Fill;
				ManilaPanelSeparatorItem sep = new ManilaPanelSeparatorItem();
				sep.Text = "ungelesen";
				sep.YIndex = 0;
				messagelist.AddItem(sep);
				_dic = new Dictionary<ManilaPanelItem, lokalisten.Message>();
				mainPanel.Controls.Add(messagelist);
				t = new System.Threading.Thread(new System.Threading.ThreadStart(showNewMessages));
				t.Priority = System.Threading.ThreadPriority.BelowNormal;
				t.Start();
			}
			else if (((MenuItem)sender).Text == "Antworten")
			{
				header.Text = "Antworten";
				// In the message screen the panel was cleared and given only the MessageView, so
				// Controls[0] is that view.
				MessageView mv = (MessageView)mainPanel.Controls[0];
				lokalisten.Message m = mv.Messagedata;
				MessageView mv2 = new MessageView();
				// The reply keeps the received Messagedata, so its UserId, the sender, becomes the
				// recipient when "Senden" runs.
				mv2.Messagedata = m;
				mv2.lab_from.Text = "An: " + m.Nick;
				mv2.lab_subject.Text = m.Subject;
				// The reply opens with an empty line and a dashed rule above the quoted original
				// text.
				mv2.box_text.Text = "\r\n-----------------\r\n" + m.Body.Replace("\n","\r\n");
				but_main1.Text = "Senden";
				mainPanel.Controls.Clear();
				mainPanel.Controls.Add(mv2);
			}
			else if (((MenuItem)sender).Text == "Senden")
			{
				Cursor.Current = Cursors.WaitCursor;
				MessageView mv = (MessageView)mainPanel.Controls[0];
				// Unsent, the view stays as it is, so the text can be sent again.
				try
				{
					// Subject and body come from the view, and the recipient from
					// Messagedata.UserId.
					Operator._OPERATOR.sendMessage(mv.lab_subject.Text,mv.box_text.Text,mv.Messagedata.UserId);
				}
				catch(Exception ex)
				{
					ManilaMessageBoxHelper.MessageBoxShow("Fehler","Die Nachricht konnte nicht verschickt werden!","Ok");
					return;
				}
				ManilaMessageBoxHelper.MessageBoxShow("Versendet","Deine Nachricht wurde erfolgreich verschickt","OK");
				mainPanel.Controls.Clear();
				messagelist = new KListControl();
				messagelist.ContextMenu = contextmenu;
				messagelist.Dock = DockStyle.Fill;
				mainPanel.Controls.Add(messagelist);
				_dic = new Dictionary<ManilaPanelItem, lokalisten.Message>();
				header.Text = "Nachrichten";
				but_main1.Text = "Empfangen";
				// After sending, the normal message list is loaded again.
				t = new System.Threading.Thread(new System.Threading.ThreadStart(showMessages));
				t.Priority = System.Threading.ThreadPriority.AboveNormal;
				t.Start();
			}
			else if (((MenuItem)sender).Text == "Löschen")
			{
				Cursor.Current = Cursors.WaitCursor;
				Operator._OPERATOR.login();
				
				
				// Walks every list entry; the type test skips the separators, and each checked
				// entry is deleted one at a time. If a deletion fails, the ones before it stay
				// deleted and the list is not reloaded.
				for (int i = 0; i < messagelist.Count; i++)
				{
					if (messagelist[i] is ManilaPanelCheckBoxItem)
					{
						ManilaPanelCheckBoxItem mp = (ManilaPanelCheckBoxItem)messagelist[i];

						if (mp.Checked)
						{
							lokalisten.Message mes = checkitems[mp];
							try
							{
								Operator._OPERATOR.deleteMessage(mes.Id);
							}
							catch(Exception ex)
							{
								ManilaMessageBoxHelper.MessageBoxShow("Fehler","Die Nachrichten konnten nicht gelöscht werden!","Ok");
								return;
							}
						}
					}
				}
				// Called only after every checked message was deleted, as item_OnClick calls it
				// after markAsRead.
				Operator._OPERATOR.forceReaload();
				ManilaMessageBoxHelper.MessageBoxShow("Gelöscht","Die ausgewählten Nachrichten wurden erfolgreich gelöscht","OK");
				mainPanel.Controls.Clear();
				messagelist = new KListControl();
				messagelist.ContextMenu = contextmenu;
				messagelist.Dock = DockStyle.Fill;
				mainPanel.Controls.Add(messagelist);
				_dic = new Dictionary<ManilaPanelItem, lokalisten.Message>();
				header.Text = "Nachrichten";
				but_main1.Text = "Empfangen";
				t = new System.Threading.Thread(new System.Threading.ThreadStart(showMessages));
				t.Priority = System.Threading.ThreadPriority.AboveNormal;
				t.Start();

			}
		}

		/// <summary>
		/// Runs on the UI thread through Invoke; the workers add it once, just before the first
		/// read message they meet.
		/// </summary>
		private void addReadSeperator(int index)
		{
			ManilaPanelSeparatorItem sep = new ManilaPanelSeparatorItem();
			sep.YIndex = index;
			sep.Text = "gelesen";
			messagelist.AddItem(sep);
		}

		/// <summary>
		/// Runs on the UI thread through Invoke from a worker. The item is registered in _dic
		/// before it is shown, so a click always finds its message. A subject of 45 characters
		/// shows its first 30 followed by "...", while one of exactly 30 is shown whole. Any
		/// exception is reported here, so the worker goes on with the next message.
		/// </summary>
		private void addMessageEntryToView(lokalisten.Message m, Bitmap pic, int counter)
		{
			try
			{
				ManilaPanelItem item = new ManilaPanelItem();
				_dic.Add(item,m);
				item.OnClick +=new ManilaPanelItem.OnClickEventHandler(item_OnClick);
				item.YIndex = counter;
				item.Image = pic;
				if (m.Subject.Length > 30)
				{
					item.MainText = "  " + m.Subject.Substring(0,30) + "...";
				}
				else
				{
					item.MainText = "  " + m.Subject;
				}
				item.SecondaryText = "  " + m.Nick + " " + m.CreateDate;
				messagelist.AddItem(item);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Same as addMessageEntryToView, but the entry is a checkbox without a click handler and
		/// is recorded in checkitems for the delete branch.
		/// </summary>
		private void addMessageEntryCheckboxToView(lokalisten.Message m, Bitmap pic, int counter)
		{
			try
			{
				ManilaPanelCheckBoxItem item = new ManilaPanelCheckBoxItem();
				checkitems.Add(item,m);
				item.YIndex = counter;
				item.Image = pic;
				if (m.Subject.Length > 30)
				{
					item.MainText = "  " + m.Subject.Substring(0,30) + "...";
				}
				else
				{
					item.MainText = "  " + m.Subject;
				}
				item.SecondaryText = "  " + m.Nick + " " + m.CreateDate;
				messagelist.AddItem(item);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Opens a message from the list. An unread message is marked read on the server before it
		/// is shown; when the server cannot be reached it is shown still unread.
		/// </summary>
		private void item_OnClick(object Sender)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The sender is an entry that addMessageEntryToView registered in _dic.
			lokalisten.Message m = _dic[(ManilaPanelItem)Sender];

			Operator._OPERATOR.login();

			if (t != null)
			{
				try
				{
					t.Abort();
				}
				catch (Exception ex)
				{
					;
				}
				t = null;
			}

			if(!m.IsRead)
			{
				Operator._OPERATOR.login();

				try
				{
					Operator._OPERATOR.markAsRead(m.Id);
					Operator._OPERATOR.forceReaload();
				}
				catch (Exception ex)
				{
					;
				}
			}

			header.Text = "Nachricht";
			but_main1.Text = "Antworten";
			MessageView mv = new MessageView();
			mv.Messagedata = m;
			mv.lab_from.Text = "Von: " + m.Nick;
			mv.lab_subject.Text = m.Subject;
			// Each MaxLength equals the present text length, so no text can be added in this read
			// view.
			mv.lab_subject.MaxLength = m.Subject.Length;
			string s = m.Body.Replace("\n", "\r\n");
			mv.box_text.Text = s;
			mv.box_text.MaxLength = s.Length;

			if (_photos.ContainsKey(m.PhotoUrl))
			{
				mv.picture.Image = _photos[m.PhotoUrl];
			}
			else
			{
				try
				{
					Bitmap bm;
					using (WebResponse wr = System.Net.WebRequest.Create(m.PhotoUrl).GetResponse())
					using (Bitmap b = new Bitmap(wr.GetResponseStream()))
						bm = new Bitmap(b);
					_photos.Add(m.PhotoUrl, bm);
					mv.picture.Image = bm;
				}
				catch (Exception ex)
				{
					;
				}
			}	


			mainPanel.Controls.Clear();
			mainPanel.Controls.Add(mv);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Worker for "Empfangen": logs in, fetches messages with retrieveMessages(true) and posts
		/// one entry per message. The counter gives each entry's YIndex after the "ungelesen"
		/// separator at 0. For unread, unread, read, read, the entries get 1 and 2, "gelesen" gets
		/// 3 and the read ones 4 and 5.
		/// </summary>
		private void showNewMessages()
		{
			try
			{
				Operator._OPERATOR.login();
				
				_dic = new Dictionary<ManilaPanelItem,lokalisten.Message>();

				lokalisten.Message[] l = Operator._OPERATOR.retrieveMessages(true);
				
				int counter = 1;
				bool flag = true;

				foreach(lokalisten.Message m in l)
				{
					if (m.IsRead)
					{
						if (flag)
						{
							base.Invoke ( new SeperatorAdder(this.addReadSeperator), new object[] { counter } );
							counter++;
							flag = false;
						}

						
					}
					Bitmap bmp = null;
					

					if (_photos.ContainsKey(m.PhotoUrl))
					{
						bmp = _photos[m.PhotoUrl];
					}
					else
					{
						HttpWebRequest hr = (HttpWebRequest)HttpWebRequest.Create(m.PhotoUrl);
						// A picture that does not answer within 2000 ms throws, and the outer
						// catch ends the whole load with an error box.
						hr.Timeout = 2000;
						using (WebResponse wr = hr.GetResponse())
						using (Bitmap b = new Bitmap(wr.GetResponseStream()))
							bmp = new Bitmap(b);
						_photos.Add(m.PhotoUrl,bmp);
					}
					MessageAdder ma = new MessageAdder(this.addMessageEntryToView);
					// Invoke runs the add on the UI thread and waits for it, because controls may
					// only be changed from the thread that made them.
					base.Invoke (ma, new object[] {m,bmp,counter});
					
					
					counter++;
				}

				base.Invoke(new CursorSetter(this.setStandardCursor));

				// Cleared only after the last entry, so the left key stays locked for the whole
				// load.
				t = null;
			}
			catch(Exception ex)
			{
				// A load stopped by opening a message ends quietly, even where the abort reaches
				// it as a failed request.
				if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
				{
					t = null;
					ManilaMessageBoxHelper.MessageBoxShow("Fehler","Die Nachrichten konnten nicht korret abegholt werden!","Ok");
				}
			}
		}

		private void setStandardCursor()
		{
			Cursor.Hide();
			Cursor.Current = Cursors.Default;
			Cursor.Show();
		}

		/// <summary>
		/// Worker used by "Nachrichten" and after sending or deleting: the same steps as
		/// showNewMessages, but with retrieveMessages(false) and no timeout on picture requests.
		/// </summary>
		private void showMessages()
		{
			try
			{
				_dic = new Dictionary<ManilaPanelItem,lokalisten.Message>();
				Operator._OPERATOR.login();
				lokalisten.Message[] l = Operator._OPERATOR.retrieveMessages(false);
				int counter = 1;
				bool flag = true;
				foreach(lokalisten.Message m in l)
				{
					if (m.IsRead)
					{
						if (flag)
						{
							base.Invoke ( new SeperatorAdder(this.addReadSeperator), new object[] { counter } );
							counter++;
							flag = false;
						}
					}
					Bitmap bmp = null;
					

					if (_photos.ContainsKey(m.PhotoUrl))
					{
						bmp = _photos[m.PhotoUrl];
					}
					else
					{
						using (WebResponse wr = System.Net.WebRequest.Create(m.PhotoUrl).GetResponse())
						using (Bitmap b = new Bitmap(wr.GetResponseStream()))
							bmp = new Bitmap(b);
						_photos.Add(m.PhotoUrl,bmp);
					}
					MessageAdder ma = new MessageAdder(this.addMessageEntryToView);
					base.Invoke (ma, new object[] {m,bmp,counter});
					
					
					counter++;
				}
				base.Invoke(new CursorSetter(this.setStandardCursor));
				t = null;
			}
			catch(Exception ex)
			{
				// A load stopped by opening a message ends quietly, even where the abort reaches
				// it as a failed request.
				if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
				{
					t = null;
					ManilaMessageBoxHelper.MessageBoxShow("Fehler","Die Nachrichten konnten nicht korrekt abgeholt werden!","Ok");
				}
			}
		}

		/// <summary>
		/// The same fetch as showMessages, but entries go through addMessageEntryCheckboxToView so
		/// they can be checked for deletion.
		/// </summary>
		private void showMessagesToDelete()
		{
			try
			{
				_dic = new Dictionary<ManilaPanelItem,lokalisten.Message>();
				Operator._OPERATOR.login();
				lokalisten.Message[] l = Operator._OPERATOR.retrieveMessages(false);
				int counter = 1;
				bool flag = true;
				foreach(lokalisten.Message m in l)
				{
					if (m.IsRead)
					{
						if (flag)
						{
							base.Invoke ( new SeperatorAdder(this.addReadSeperator), new object[] { counter } );
							counter++;
							flag = false;
						}
					}
					Bitmap bmp = null;
					

					if (_photos.ContainsKey(m.PhotoUrl))
					{
						bmp = _photos[m.PhotoUrl];
					}
					else
					{
						using (WebResponse wr = System.Net.WebRequest.Create(m.PhotoUrl).GetResponse())
						using (Bitmap b = new Bitmap(wr.GetResponseStream()))
							bmp = new Bitmap(b);
						_photos.Add(m.PhotoUrl,bmp);
					}
					MessageAdder ma = new MessageAdder(this.addMessageEntryCheckboxToView);
					base.Invoke (ma, new object[] {m,bmp,counter});
					
					
					counter++;
				}
				base.Invoke(new CursorSetter(this.setStandardCursor));
				t = null;
			}
			catch(Exception ex)
			{
				// A load stopped by opening a message ends quietly, even where the abort reaches
				// it as a failed request.
				if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) == 0)
				{
					t = null;
					ManilaMessageBoxHelper.MessageBoxShow("Fehler","Die Nachrichten konnten nicht korrekt abgeholt werden!","Ok");
				}
			}
		}

		/// <summary>
		/// Stops any load thread (when t is null, the NullReferenceException is caught), disposes
		/// the form and exits; the Exit in finally still runs if Dispose throws.
		/// </summary>
		private void but_exit_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					t.Abort();
				}
				catch(Exception ex)
				{
					;
				}
				this.Dispose();
				Application.Exit();
				
			}
			catch (Exception ex)
			{

			}
			finally
			{
				Application.Exit();
			}
		}

		private void but_online_Click(object sender, System.EventArgs e)
		{
			header.Text = "Freunde Online";
			// An empty, disabled left key makes handleLeftClick unreachable until but_news_Click
			// enables it again.
			but_main1.Text = "";
			but_main1.Enabled = false;

		
		}

		/// <summary>
		/// Shows the normal message list with "Empfangen" on the left key; does nothing while a
		/// load runs.
		/// </summary>
		private void but_news_Click(object sender, System.EventArgs e)
		{
			if (t != null)
			{
				return;
			}
			but_main1.Text = "Empfangen";
			but_main1.Enabled = true;
			header.Text = "Nachrichten";
			mainPanel.Controls.Clear();
			_dic = new Dictionary<ManilaPanelItem,lokalisten.Message>();
			Cursor.Current = Cursors.WaitCursor;
			messagelist = new KListControl();
			messagelist.Dock = DockStyle.Fill;
			mainPanel.Controls.Add(messagelist);
			ManilaPanelSeparatorItem sep = new ManilaPanelSeparatorItem();
			sep.YIndex = 0;
			sep.Text = "ungelesen";
			messagelist.AddItem(sep);
			messagelist.ContextMenu = contextmenu;
			t = new System.Threading.Thread(new System.Threading.ThreadStart(showMessages));
			t.Priority = System.Threading.ThreadPriority.AboveNormal;
			t.Start();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// The credentials go into Operator._OPERATOR before login, which uses them and, on
			// success, saves them with saveValues.
			Operator._OPERATOR._pass = box_pass.Text;
			Operator._OPERATOR._uname = box_uname.Text;
			if (Operator._OPERATOR.login())
			{
				Operator._OPERATOR.saveValues();
				lokalisten.Profile[] p = Operator._OPERATOR.getFriends(true);
				// Each friend becomes an entry under "Neue Nachricht" whose Click opens a new
				// message to that friend.
				foreach (lokalisten.Profile pr in p)
				{
					MenuItem it = new MenuItem();
					it.Text = pr.Nick;
					_friends.Add(it,pr);
					it.Click += new EventHandler(me_Click);
					but_newmessage.MenuItems.Add(it);
				}
				mainPanel.Controls.Clear();
				// Both soft keys start disabled in InitializeComponent, so nothing but login works
				// before this point.
				but_main1.Enabled = true;
				but_main2.Enabled = true;
				header.Text = "Nachrichten";
			}
			else
			{
				ManilaMessageBoxHelper.MessageBoxShow("Fehler","Der Login konnte nicht durchgeführt werden!","Ok");
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same shutdown as but_exit_Click, for the login panel's "Beenden" button.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					t.Abort();
				}
				catch(Exception ex)
				{
					;
				}
				this.Dispose();
				Application.Exit();
				
			}
			catch (Exception ex)
			{

			}
			finally
			{
				Application.Exit();
			}	

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The left soft key starts disabled and reads "Empfangen"; the right key "Menü" holds
		/// "Neue Nachricht", "Nachrichten" and "Beenden". The login controls sit in mainPanel until
		/// a successful login clears them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.but_main1 = new System.Windows.Forms.MenuItem();
			this.but_main2 = new System.Windows.Forms.MenuItem();
			this.but_newmessage = new System.Windows.Forms.MenuItem();
			this.but_news = new System.Windows.Forms.MenuItem();
			this.but_exit = new System.Windows.Forms.MenuItem();
			this.mainMenu2 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.button2 = new MichyPrima.ManilaDotNetSDK.ManilaButton();
			this.button1 = new MichyPrima.ManilaDotNetSDK.ManilaButton();
			this.box_uname = new MichyPrima.ManilaDotNetSDK.ManilaNewTextBox();
			this.box_pass = new MichyPrima.ManilaDotNetSDK.ManilaNewTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.header = new MichyPrima.ManilaDotNetSDK.ManilaHeader();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.but_main1);
			this.mainMenu1.MenuItems.Add(this.but_main2);
			// 
			// but_main1
			// 
			this.but_main1.Enabled = false;
			this.but_main1.Text = "Empfangen";
			this.but_main1.Click += new System.EventHandler(this.handleLeftClick);
			// 
			// but_main2
			// 
			this.but_main2.Enabled = false;
			this.but_main2.MenuItems.Add(this.but_newmessage);
			this.but_main2.MenuItems.Add(this.but_news);
			this.but_main2.MenuItems.Add(this.but_exit);
			this.but_main2.Text = "Menü";
			// 
			// but_newmessage
			// 
			this.but_newmessage.Text = "Neue Nachricht";
			// 
			// but_news
			// 
			this.but_news.Text = "Nachrichten";
			this.but_news.Click += new System.EventHandler(this.but_news_Click);
			// 
			// but_exit
			// 
			this.but_exit.Text = "Beenden";
			this.but_exit.Click += new System.EventHandler(this.but_exit_Click);
			// 
			// mainMenu2
			// 
			this.mainMenu2.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Nachrichten";
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.BackColor = System.Drawing.Color.LightGray;
			this.mainPanel.Controls.Add(this.button2);
			this.mainPanel.Controls.Add(this.button1);
			this.mainPanel.Controls.Add(this.box_uname);
			this.mainPanel.Controls.Add(this.box_pass);
			this.mainPanel.Controls.Add(this.label2);
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 100);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(240, 168);
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.YellowGreen;
			this.button2.ForeColor = System.Drawing.Color.White;
			this.button2.Location = new System.Drawing.Point(22, 118);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(99, 25);
			this.button2.TabIndex = 6;
			this.button2.Text = "Beenden";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.YellowGreen;
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Location = new System.Drawing.Point(125, 118);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(99, 25);
			this.button1.TabIndex = 5;
			this.button1.Text = "Anmelden";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// box_uname
			// 
			this.box_uname.Location = new System.Drawing.Point(14, 53);
			this.box_uname.Name = "box_uname";
			this.box_uname.Size = new System.Drawing.Size(210, 150);
			this.box_uname.TabIndex = 4;
			// 
			// box_pass
			// 
			this.box_pass.Location = new System.Drawing.Point(14, 91);
			this.box_pass.Name = "box_pass";
			this.box_pass.PasswordChar = '*';
			this.box_pass.Size = new System.Drawing.Size(210, 150);
			this.box_pass.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 22);
			this.label2.Text = "Passwort:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 22);
			this.label1.Text = "Benutzername:";
			// 
			// header
			// 
			this.header.Dock = System.Windows.Forms.DockStyle.Top;
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.Text = "Anmelden";
			this.header.Size = new System.Drawing.Size(240, 100);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.header);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "XLokalisten";
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
