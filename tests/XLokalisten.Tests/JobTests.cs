using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Xunit;

namespace XLokalisten.Tests
{
    /// <summary>The jobs of the program, one test a job, and the rules they rest on.</summary>
    public class JobTests : ProgramRun
    {
        // anna's inbox in the stand-in's data.xml: two unread, then two read, each newest first.
        static readonly string[] AnnasInbox = { "[ungelesen]", "Treffen am Samstag um acht im ...", "Hallo Anna", "[gelesen]", "Fotos vom Ausflug", "Danke!" };

        /// <summary>
        /// Friends appear as sub-items of "but_newmessage", labelled by nick. Single fails if no
        /// friend or more than one friend has that nick.
        /// </summary>
        MenuItem Friend(string nick)
        {
            return Get<MenuItem>("but_newmessage").MenuItems.Cast<MenuItem>().Single(m => m.Text == nick);
        }

        /// <summary>
        /// Sends as another account straight through the service at Endpoint, bypassing the form.
        /// The form learns of the message only through a later fetch.
        /// </summary>
        static void Send(string user, string password, int to, string subject)
        {
            lokalisten.LokalistenService service = new lokalisten.LokalistenService();
            service.Url = Endpoint;
            service.SendMessage(service.Login(user, password).SessionId, to, subject, "");
        }

        [Fact]
        public void Start_ShowsTheLoginViewFilledFromConfig()
        {
            // Until a login succeeds, LeftKey and "but_main2" must stay disabled.
            Assert.Equal("Anmelden", Header);
            Assert.Equal("anna", Get<ManilaNewTextBox>("box_uname").Text);
            Assert.Equal("sonne", Get<ManilaNewTextBox>("box_pass").Text);
            Assert.False(LeftKey.Enabled);
            Assert.False(Get<MenuItem>("but_main2").Enabled);
        }

        [Fact]
        public void Exit_FromTheLoginViewAndFromTheMenu_EndsTheProgram()
        {
            // The form is disposed here, so Start() builds a fresh one before the menu exit is
            // tried.
            Get<ManilaButton>("button2").PerformClick();
            Assert.True(form.IsDisposed);
            Start();
            Get<MenuItem>("but_exit").PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Login_ListsTheFriendsAndKeepsTheCredentialsForTheNextStart()
        {
            Login("ben", "mond");
            Assert.Equal("Nachrichten", Header);
            Assert.True(LeftKey.Enabled);
            Assert.True(Get<MenuItem>("but_main2").Enabled);
            Assert.Equal(new[] { "anna", "clara" }, Get<MenuItem>("but_newmessage").MenuItems.Cast<MenuItem>().Select(m => m.Text));
            // The password comes back on the next Start, yet config.xml must not hold it as plain
            // text.
            Assert.DoesNotContain("mond", File.ReadAllText(Path.Combine(Folder, "config.xml")));
            Start();
            Assert.Equal("ben", Get<ManilaNewTextBox>("box_uname").Text);
            Assert.Equal("mond", Get<ManilaNewTextBox>("box_pass").Text);
        }

        [Fact]
        public void Login_WithAWrongPasswordOrNoService_ShowsFehlerAndEnablesNothing()
        {
            Login("anna", "mond");
            AssertBox("Fehler", "Der Login konnte nicht durchgeführt werden!");
            StopService();
            Login("anna", "sonne");
            // The count of 2 shows that the failed connection also raised its own "Fehler" box.
            Assert.Equal(2, boxes.Count(b => b.StartsWith("Fehler")));
            Assert.Equal("Anmelden", Header);
            Assert.False(LeftKey.Enabled);
            Assert.False(Get<MenuItem>("but_main2").Enabled);
        }

        [Fact]
        public void Receive_FetchesTheInboxAnewAndListsUnreadThenRead()
        {
            Login("anna", "sonne");
            KListControl list = LoadList(LeftKey.PerformClick);
            Assert.Equal(AnnasInbox, Rows(list));
            ManilaPanelItem entry = Entry<ManilaPanelItem>(list, "Hallo Anna");
            // The secondary text is two spaces, the sender's nick, a space, then the date as
            // DateTime.ToString gives it in the current culture.
            Assert.Equal("  ben " + new DateTime(2026, 12, 10, 18, 30, 0), entry.SecondaryText);
            Assert.NotNull(entry.Image);

            // The message goes to user id 1, which must be anna in data.xml. It lands at index 1
            // because the newest unread message follows the "[ungelesen]" caption.
            Send("clara", "stern", 1, "Noch eine");
            Assert.Equal("Noch eine", Rows(LoadList(LeftKey.PerformClick))[1]);
        }

        [Fact]
        public void Receive_WhenTheFirstMessageIsRead_PutsGelesenRightAfterUngelesen()
        {
            Login("ben", "mond");
            // The "[ungelesen]" caption is shown even when there are no unread messages.
            Assert.Equal(new[] { "[ungelesen]", "[gelesen]", "Wanderung" }, Rows(LoadList(LeftKey.PerformClick)));
        }

        [Fact]
        public void MessageList_ShowsTheMessagesAlreadyFetched()
        {
            Login("anna", "sonne");
            LoadList(LeftKey.PerformClick);
            Send("clara", "stern", 1, "Noch eine");
            // "Nachrichten" reuses the last fetch, so the message clara sent after it is not
            // listed.
            Assert.Equal(AnnasInbox, Rows(LoadList(Get<MenuItem>("but_news").PerformClick)));
            Assert.Equal("Nachrichten", Header);
            Assert.Equal("Empfangen", LeftKey.Text);

            // Picked while "Empfangen" still loads, "Nachrichten" starts no second load.
            LeftKey.PerformClick();
            Get<MenuItem>("but_news").PerformClick();
            // The no-op action only waits for the load already running. That load began after
            // Send, so the new message is in it.
            Assert.Equal(new[] { "[ungelesen]", "Noch eine" }.Concat(AnnasInbox.Skip(1)), Rows(LoadList(() => { })));
        }

        [Fact]
        public void MessageList_WhenTheServiceCannotBeReached_ShowsFehlerAndLoadsOnceItIsBack()
        {
            Login("anna", "sonne");
            StopService();
            Get<MenuItem>("but_news").PerformClick();
            AssertBox("Fehler", "Die Nachrichten konnten nicht korrekt abgeholt werden!");
            StartService();
            // The earlier fetch failed, so "Nachrichten" has nothing kept and loads anew.
            Assert.Equal(AnnasInbox, Rows(LoadList(Get<MenuItem>("but_news").PerformClick)));
        }

        [Fact]
        public void Open_MarksAnUnreadMessageReadAndShowsIt()
        {
            Login("anna", "sonne");
            Tap(Entry<ManilaPanelItem>(LoadList(LeftKey.PerformClick), "Hallo Anna"));
            Assert.Equal("Nachricht", Header);
            Assert.Equal("Antworten", LeftKey.Text);
            Assert.Equal("Von: ben", View.lab_from.Text);
            Assert.Equal("Hallo Anna", View.lab_subject.Text);
            Assert.Equal("Wie geht es dir?\r\nBis bald, Ben", View.box_text.Text);
            Assert.NotNull(View.picture.Image);
            // The read mark has to reach the service, not only the row.
            Assert.True(Inbox("anna", "sonne").Single(m => m.Subject == "Hallo Anna").IsRead);

            KListControl list = LoadList(Get<MenuItem>("but_news").PerformClick);
            List<string> rows = Rows(list);
            // The list is not fetched again here, yet the opened message now sorts among the read
            // ones.
            Assert.True(rows.IndexOf("Hallo Anna") > rows.IndexOf("[gelesen]"));

            StopService();
            // Opening still works without the service, because the message text is already held
            // from the fetch.
            Tap(Entry<ManilaPanelItem>(list, "Treffen am Samstag um acht im ..."));
            Assert.Equal("Von: clara", View.lab_from.Text);
        }

        [Fact]
        public void Reply_QuotesTheOriginalAndGoesToItsSender()
        {
            Login("anna", "sonne");
            // A message opened while the list still loads stops the load quietly, and the menu works on.
            LeftKey.PerformClick();
            // This stops while the load is still running: the first unread row is present, but the
            // rest may not be.
            PumpUntil(() => Rows(Get<KListControl>("messagelist")).Contains("Treffen am Samstag um acht im ..."));
            Tap(Entry<ManilaPanelItem>(Get<KListControl>("messagelist"), "Treffen am Samstag um acht im ..."));
            // This lets the stopped load finish winding down before the menu is used.
            Application.DoEvents();
            Tap(Entry<ManilaPanelItem>(LoadList(Get<MenuItem>("but_news").PerformClick), "Hallo Anna"));
            LeftKey.PerformClick();
            Assert.Equal("An: ben", View.lab_from.Text);
            Assert.Equal("Hallo Anna", View.lab_subject.Text);
            // A reply starts with an empty line, then a dash rule, then the original body.
            Assert.Equal("\r\n-----------------\r\nWie geht es dir?\r\nBis bald, Ben", View.box_text.Text);
            Assert.Equal("Senden", LeftKey.Text);

            View.box_text.Text = "Gut, danke" + View.box_text.Text;
            LoadList(LeftKey.PerformClick);
            AssertBox("Versendet", "Deine Nachricht wurde erfolgreich verschickt");
            // "\r\n" from the text box arrives as "\n". The reply goes to the original sender, not
            // to anna.
            Assert.Contains(Inbox("ben", "mond"), m => m.Subject == "Hallo Anna" && m.Nick == "anna"
                && m.Body == "Gut, danke\n-----------------\nWie geht es dir?\nBis bald, Ben");
            Assert.DoesNotContain(Inbox("anna", "sonne"), m => m.Body.StartsWith("Gut, danke"));
            Assert.DoesNotContain(boxes, b => b.StartsWith("Fehler"));
        }

        [Fact]
        public void NewMessage_OpensAnEmptyViewToTheFriend()
        {
            Login("anna", "sonne");
            Friend("clara").PerformClick();
            Assert.Equal("Schreiben", Header);
            Assert.Equal("Senden", LeftKey.Text);
            Assert.Equal("An: clara", View.lab_from.Text);
            Assert.Equal("", View.lab_subject.Text);
            Assert.Equal("", View.box_text.Text);
            Assert.NotNull(View.picture.Image);

            StopService();
            Friend("ben").PerformClick();
            Assert.Equal("An: ben", View.lab_from.Text);
            // Without the service the view still opens, only without a picture.
            Assert.Null(View.picture.Image);
        }

        [Fact]
        public void Send_DeliversToTheFriendWithPlainLineBreaksAndReturnsToTheList()
        {
            Login("anna", "sonne");
            LeftKey.PerformClick(); // a new message stops the list load
            Friend("clara").PerformClick();
            Application.DoEvents();
            View.lab_subject.Text = "Kino";
            View.box_text.Text = "Heute?\r\nUm acht";
            KListControl list = LoadList(LeftKey.PerformClick);
            AssertBox("Versendet", "Deine Nachricht wurde erfolgreich verschickt");
            // A newly sent message arrives unread, with its line breaks reduced to "\n".
            Assert.Contains(Inbox("clara", "stern"), m => m.Subject == "Kino" && m.Body == "Heute?\nUm acht" && m.Nick == "anna" && !m.IsRead);
            Assert.Equal("Nachrichten", Header);
            Assert.Equal("Empfangen", LeftKey.Text);
            // Sending returns to the list, which is loaded again.
            Assert.Contains("Hallo Anna", Rows(list));

            Friend("clara").PerformClick();
            View.box_text.Text = "Noch da?";
            StopService();
            LeftKey.PerformClick();
            AssertBox("Fehler", "Die Nachricht konnte nicht verschickt werden!");
            // A failed send keeps the typed text and shows exactly one "Fehler" box.
            Assert.Equal("Noch da?", View.box_text.Text);
            Assert.Single(boxes, b => b.StartsWith("Fehler"));
        }

        [Fact]
        public void Delete_RemovesTheCheckedMessagesFromTheServiceAndTheList()
        {
            Login("anna", "sonne");
            KListControl list = LoadList(LeftKey.PerformClick);
            // The first context menu entry reloads the list as check box rows for deleting.
            list = LoadList(list.ContextMenu.MenuItems[0].PerformClick);
            Assert.Equal("Löschen", Header);
            Assert.Equal(AnnasInbox, Rows(list));
            Entry<ManilaPanelCheckBoxItem>(list, "Hallo Anna").Checked = true;
            Entry<ManilaPanelCheckBoxItem>(list, "Danke!").Checked = true;

            list = LoadList(LeftKey.PerformClick);
            AssertBox("Gelöscht", "Die ausgewählten Nachrichten wurden erfolgreich gelöscht");
            // After a delete the list has no "[ungelesen]" caption. A long subject shows as its
            // first 30 characters and "...", as the service's full subject in the next line shows.
            Assert.Equal(new[] { "Treffen am Samstag um acht im ...", "[gelesen]", "Fotos vom Ausflug" }, Rows(list));
            Assert.Equal(new[] { "Treffen am Samstag um acht im Café am Markt", "Fotos vom Ausflug" }, Inbox("anna", "sonne").Select(m => m.Subject));

            list = LoadList(list.ContextMenu.MenuItems[0].PerformClick);
            Entry<ManilaPanelCheckBoxItem>(list, "Fotos vom Ausflug").Checked = true;
            StopService();
            LeftKey.PerformClick();
            AssertBox("Fehler", "Die Nachrichten konnten nicht gelöscht werden!");
        }
    }
}
