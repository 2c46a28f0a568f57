/*
 * Tests ServerLoader and the finder tab against list_site, a local HTTP listener that serves
 * good_list, a 404 or broken XML. A window opened while the list is served downloads it on load;
 * later refreshes run with no listener and so fail.
 */
namespace Terraria_ServerSaver.Tests
{
    public class server_finder_tests : form_test
    {
        /// <summary>
        /// Two servers: Alpha fills every field, Beta has an empty url and description; the escaped
        /// &amp;lt;br&amp;gt; reads back as &lt;br&gt;.
        /// </summary>
        private const string good_list = "<?xml version=\"1.0\" encoding=\"utf-8\"?><servers>" +
            "<server><name>Alpha</name><address>alpha.example.org</address><port>7777</port><online>Yes</online>" +
            "<players>2/8</players><url>http://alpha.example.org/</url><description>Line one&lt;br&gt;line two</description></server>" +
            "<server><name>Beta</name><address>beta.example.org</address><port>7778</port><online>No</online>" +
            "<players>0/8</players><url></url><description></description></server></servers>";

        [Xunit.Fact]
        public void UpdateEntries_reports_a_missing_or_broken_list_without_throwing()
        {
            // A null parent is enough, since UpdateEntries never uses parent_form.
            ServerLoader loader = new ServerLoader(null);
            // Fills entries first, so the checks below show a failed call replacing them with an
            // empty list.
            using (new list_site(good_list))
                loader.UpdateEntries();

            using (new list_site(null))
                Xunit.Assert.True(loader.UpdateEntries());
            Xunit.Assert.Equal(0, loader.ServersFound);
            Xunit.Assert.Empty(loader.entries);

            using (new list_site("<servers><server><name>Alpha</name>"))
                Xunit.Assert.True(loader.UpdateEntries());
            // No listener at all also reports errors.
            Xunit.Assert.True(loader.UpdateEntries());
        }

        // Opens the main window while the good list is served, and waits for the download to end.
        private main_form open_with_downloaded_list()
        {
            using (new list_site(good_list))
            {
                main_form form = open_main_form();
                // The site is disposed on return, so this wait keeps it up until the download has
                // ended.
                Xunit.Assert.True(wait_for(() => status(form) != "Retrieving servers list..."));
                return form;
            }
        }

        [Xunit.Fact]
        public void Finder_lists_the_downloaded_servers_and_adds_the_selected_one_to_saved()
        {
            main_form form = open_with_downloaded_list();
            Xunit.Assert.Equal("Server list downloaded successfully, 2 servers retrieved.", status(form));
            System.Windows.Forms.ListView found = find<System.Windows.Forms.ListView>(form, "terrarianetservers_lv");
            Xunit.Assert.Equal(2, found.Items.Count);
            string[] alpha = new string[7];
            // Subitems run name, address, port, online, players, url, description.
            for (int field = 0; field < 7; field++)
                alpha[field] = found.Items[0].SubItems[field].Text;
            Xunit.Assert.Equal(new[] { "Alpha", "alpha.example.org", "7777", "Yes", "2/8", "http://alpha.example.org/", "Line one<br>line two" }, alpha);

            // addtosaved_btn is on the second tab page, and PerformClick only clicks a button that
            // can be selected, which needs its page shown.
            find<System.Windows.Forms.TabControl>(form, "tabControl1").SelectedIndex = 1;
            found.Items[1].Selected = true;
            click(form, "addtosaved_btn");
            Xunit.Assert.Equal(new[] { "Beta (beta.example.org:7778)" }, saved_labels(form));

            find<System.Windows.Forms.TabControl>(form, "tabControl1").SelectedIndex = 1;
            click(form, "refresh_btn");
            Xunit.Assert.True(wait_for(() => status(form) != "Retrieving servers list..."));
            // No listener runs now, so the refresh fails and the status reports 0 servers.
            Xunit.Assert.Equal("There were errors trying to download the servers list, 0 servers retrieved.", status(form));
        }

        [Xunit.Fact]
        public void Hovering_a_url_shows_the_hand_and_a_description_its_lines()
        {
            main_form form = open_with_downloaded_list();
            // A wider window puts the url and description cells where the real cursor is moved.
            form.Width = 900;
            find<System.Windows.Forms.TabControl>(form, "tabControl1").SelectedIndex = 1;
            System.Windows.Forms.ListView found = find<System.Windows.Forms.ListView>(form, "terrarianetservers_lv");

            // Moves the real mouse 5 pixels into Alpha's url cell.
            System.Windows.Forms.Cursor.Position = found.PointToScreen(found.Items[0].SubItems[5].Bounds.Location + new System.Drawing.Size(5, 5));
            Xunit.Assert.True(wait_for(() => status(form) == "Open 'http://alpha.example.org/' in browser."));
            Xunit.Assert.Equal(System.Windows.Forms.Cursors.Hand, form.Cursor);

            // toolTip1 is private, so reflection reads it.
            System.Windows.Forms.ToolTip tooltip = (System.Windows.Forms.ToolTip)typeof(main_form)
                .GetField("toolTip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            System.Windows.Forms.Cursor.Position = found.PointToScreen(found.Items[0].SubItems[6].Bounds.Location + new System.Drawing.Size(5, 5));
            // The description's <br> is expected as a newline in the tooltip.
            Xunit.Assert.True(wait_for(() => tooltip.GetToolTip(found) == "Line one\nline two"));
        }
    }
}
