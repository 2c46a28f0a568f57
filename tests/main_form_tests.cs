/*
 * Drives main_form through its named controls the way a user would, then reads the list box,
 * status and saved settings back. Each test registers its answers with on_modal before the click
 * that opens a dialog or message box, because the click only returns once that window closes.
 * Persistence is checked by opening a second window, which reads the same per-test settings folder
 * as the first.
 */
namespace Terraria_ServerSaver.Tests
{
    public class main_form_tests : form_test
    {
        /// <summary>
        /// Adds one server to servers_list without saving, redraws the list box and selects row 0,
        /// so modify, delete and join have a target.
        /// </summary>
        private static main_form with_saved_server(main_form form)
        {
            form.servers_list.Add(new serverinfo("Home", "home.example.org", 7777, "secret"));
            form.UpdateServerList();
            find<System.Windows.Forms.ListBox>(form, "savedservers_lb").SelectedIndex = 0;
            return form;
        }

        private static void type(System.Windows.Forms.Control parent, string text_box, string text)
        {
            find<System.Windows.Forms.TextBox>(parent, text_box).Text = text;
        }

        // Clicks the button, closes the message box that it shows, and returns the box's title.
        private static string message_box_title(main_form form, string button)
        {
            // Stays null if the click opens no modal window.
            string title = null;
            on_modal(box =>
            {
                title = box.Text;
                // Giving a modal form a DialogResult closes it and ends the click's modal loop.
                box.DialogResult = System.Windows.Forms.DialogResult.OK;
            });
            click(form, button);
            return title;
        }

        [Xunit.Fact]
        public void Start_shows_the_version_in_the_title_and_both_tabs()
        {
            main_form form = open_main_form();

            Xunit.Assert.Equal("Terraria ServerSaver v1.00", form.Text);
            Xunit.Assert.NotNull(form.Icon);
            System.Windows.Forms.TabControl tabs = find<System.Windows.Forms.TabControl>(form, "tabControl1");
            // Tab captions are read by index, so page order is checked too.
            Xunit.Assert.Equal(new[] { "Saved servers", "Server finder" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text });
        }

        [Xunit.Fact]
        public void Add_new_dialog_adds_the_server_and_saves_it()
        {
            main_form form = open_main_form();
            // The step fills all four boxes and clicks ok_btn, which closes the dialog and lets
            // the addnew_btn click below return.
            on_modal(dialog =>
            {
                type(dialog, "name_tb", "Home");
                type(dialog, "address_tb", "home.example.org");
                type(dialog, "port_tb", "7777");
                type(dialog, "password_tb", "secret");
                click(dialog, "ok_btn");
            });
            click(form, "addnew_btn");

            Xunit.Assert.Equal(new[] { "Home (home.example.org:7777)" }, saved_labels(form));
            // A fresh window shows the server too, so the add path saved it.
            Xunit.Assert.Equal(new[] { "Home (home.example.org:7777)" }, saved_labels(open_main_form()));
        }

        [Xunit.Fact]
        public void Modify_dialog_opens_filled_and_changes_the_selected_server()
        {
            main_form form = with_saved_server(open_main_form());
            string filled = null;
            on_modal(dialog =>
            {
                // null plus "|" is "|" in C#, so filled ends up with a bar before each of the four
                // values.
                foreach (string field in new[] { "name_tb", "address_tb", "port_tb", "password_tb" })
                    filled += "|" + find<System.Windows.Forms.TextBox>(dialog, field).Text;
                // Only the port changes, so the label check shows which field was written back.
                type(dialog, "port_tb", "7800");
                click(dialog, "ok_btn");
            });
            click(form, "modify_btn");

            Xunit.Assert.Equal("|Home|home.example.org|7777|secret", filled);
            Xunit.Assert.Equal(new[] { "Home (home.example.org:7800)" }, saved_labels(form));
            Xunit.Assert.Equal(new[] { "Home (home.example.org:7800)" }, saved_labels(open_main_form()));
        }

        [Xunit.Fact]
        public void Dialog_refuses_a_port_that_is_not_a_whole_number_and_cancel_changes_nothing()
        {
            main_form form = open_main_form();
            string warning = null;
            bool open_after_warning = false;
            // The first step handles the dialog; its ok_btn click opens the warning box, which the
            // second step answers inside that nested modal loop, after which the first step checks
            // the dialog is still shown and cancels it.
            on_modal(dialog =>
            {
                type(dialog, "port_tb", "abc");
                click(dialog, "ok_btn");
                open_after_warning = dialog.Visible;
                click(dialog, "cancel_btn");
            },
            box =>
            {
                warning = box.Text;
                box.DialogResult = System.Windows.Forms.DialogResult.OK;
            });
            click(form, "addnew_btn");

            Xunit.Assert.Equal("Invalid port", warning);
            Xunit.Assert.True(open_after_warning);
            // Cancel must leave servers_list untouched.
            Xunit.Assert.Empty(form.servers_list);
        }

        [Xunit.Fact]
        public void Delete_removes_the_server_only_when_confirmed()
        {
            main_form form = with_saved_server(open_main_form());
            string question = null;
            // Answering No must keep the server; the later Yes removes it.
            on_modal(box => box.DialogResult = System.Windows.Forms.DialogResult.No);
            click(form, "delete_btn");
            Xunit.Assert.Single(form.servers_list);

            on_modal(box =>
            {
                question = box.Text;
                box.DialogResult = System.Windows.Forms.DialogResult.Yes;
            });
            click(form, "delete_btn");

            Xunit.Assert.Equal("Confirm entry deletion", question);
            Xunit.Assert.Empty(saved_labels(form));
            // The deletion is saved as well.
            Xunit.Assert.Empty(saved_labels(open_main_form()));
        }

        [Xunit.Fact]
        public void Join_without_a_selection_warns()
        {
            Xunit.Assert.Equal("Select an entry to launch", message_box_title(open_main_form(), "join_btn"));
        }

        [Xunit.Fact]
        public void Closing_saves_servers_launch_mode_exe_path_and_window_bounds()
        {
            main_form form = open_main_form();
            form.servers_list.Add(new serverinfo("Home", "home.example.org", 7777, "secret"));
            form.UpdateServerList();
            find<System.Windows.Forms.RadioButton>(form, "launchdirect_rb").Checked = true;
            type(form, "terrariaexepath_tb", "/games/Terraria.exe");
            form.Bounds = new System.Drawing.Rectangle(150, 120, 640, 420);
            // Close is expected to save the list, the launch mode, the path box and the Bounds,
            // which a second window then restores.
            form.Close();

            main_form again = open_main_form();
            Xunit.Assert.Equal(new[] { "Home (home.example.org:7777)" }, saved_labels(again));
            Xunit.Assert.True(find<System.Windows.Forms.RadioButton>(again, "launchdirect_rb").Checked);
            Xunit.Assert.Equal("/games/Terraria.exe", find<System.Windows.Forms.TextBox>(again, "terrariaexepath_tb").Text);
            Xunit.Assert.Equal(new System.Drawing.Rectangle(150, 120, 640, 420), again.Bounds);
        }

        [Xunit.Fact]
        public void Launch_mode_enables_the_exe_path_only_for_direct_launch()
        {
            main_form form = open_main_form();
            System.Windows.Forms.TextBox path = find<System.Windows.Forms.TextBox>(form, "terrariaexepath_tb");
            System.Windows.Forms.Button browse = find<System.Windows.Forms.Button>(form, "browseexepath_btn");

            // Each radio button toggles both the path box and the browse button together.
            find<System.Windows.Forms.RadioButton>(form, "launchdirect_rb").Checked = true;
            Xunit.Assert.True(path.Enabled && browse.Enabled);

            find<System.Windows.Forms.RadioButton>(form, "launchsteam_rb").Checked = true;
            Xunit.Assert.False(path.Enabled || browse.Enabled);
        }

        [Xunit.Fact]
        public void Browse_puts_the_picked_exe_in_the_path_box_and_saves_it()
        {
            main_form form = open_main_form();
            find<System.Windows.Forms.RadioButton>(form, "launchdirect_rb").Checked = true;
            string game = System.IO.Path.Combine(stubs_dir(), "Terraria.exe");
            // Fills the empty combo box of the file dialog with the path and clicks its Open
            // button, both found by type and text, which relies on the file dialog being a form
            // with those controls.
            on_modal(file_dialog =>
            {
                foreach (System.Windows.Forms.Control control in file_dialog.Controls)
                    if (control is System.Windows.Forms.ComboBox && control.Text == "")
                        control.Text = game;
                foreach (System.Windows.Forms.Control control in file_dialog.Controls)
                    if (control is System.Windows.Forms.Button && control.Text == "Open")
                        ((System.Windows.Forms.Button)control).PerformClick();
            });
            click(form, "browseexepath_btn");

            Xunit.Assert.Equal(game, find<System.Windows.Forms.TextBox>(form, "terrariaexepath_tb").Text);
            Xunit.Assert.Equal(game, find<System.Windows.Forms.TextBox>(open_main_form(), "terrariaexepath_tb").Text);
        }

        // Joins the selected server and returns what the stand-in that was started wrote to its log.
        private string join_and_read_log(main_form form)
        {
            // A random temp file name, so a run never reads an earlier log.
            string log = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // Set in this process before the click, so the program the join starts inherits it.
            System.Environment.SetEnvironmentVariable("STANDIN_LOG", log);
            click(form, "join_btn");
            // A trailing newline marks a finished write; checking only that the file exists could
            // read it half written.
            Xunit.Assert.True(wait_for(() => System.IO.File.Exists(log) && System.IO.File.ReadAllText(log).EndsWith("\n")));
            string logged = System.IO.File.ReadAllText(log);
            System.IO.File.Delete(log);
            return logged;
        }

        [Xunit.Fact]
        public void Join_through_steam_starts_the_registered_steam_with_the_server()
        {
            // CreateSubKey opens the key or creates it; the earlier value is kept so finally can
            // restore it.
            Microsoft.Win32.RegistryKey steam_key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Valve\Steam");
            object registered = steam_key.GetValue("SteamExe");
            steam_key.SetValue("SteamExe", System.IO.Path.Combine(stubs_dir(), "steam"));
            try
            {
                main_form form = with_saved_server(open_main_form());
                Xunit.Assert.Equal("steam -applaunch 105600 -join home.example.org -port 7777 -pass secret\n", join_and_read_log(form));

                steam_key.DeleteValue("SteamExe");
                // With the value gone, join shows the error box instead of starting anything.
                Xunit.Assert.Equal("Error launching Steam.exe", message_box_title(form, "join_btn"));
            }
            finally
            {
                // Puts back the earlier value, or removes the test's one; false stops DeleteValue
                // from throwing when nothing is there.
                if (registered != null)
                    steam_key.SetValue("SteamExe", registered);
                else
                    steam_key.DeleteValue("SteamExe", false);
            }
        }

        [Xunit.Fact]
        public void Join_directly_starts_the_chosen_exe_with_the_server()
        {
            main_form form = with_saved_server(open_main_form());
            find<System.Windows.Forms.RadioButton>(form, "launchdirect_rb").Checked = true;
            type(form, "terrariaexepath_tb", System.IO.Path.Combine(stubs_dir(), "Terraria.exe"));

            // Direct mode starts the exe from the path box with the same server arguments but no
            // applaunch part.
            Xunit.Assert.Equal("game -join home.example.org -port 7777 -pass secret\n", join_and_read_log(form));
        }

        [Xunit.Fact]
        public void Join_directly_with_a_bad_path_warns()
        {
            main_form form = with_saved_server(open_main_form());
            find<System.Windows.Forms.RadioButton>(form, "launchdirect_rb").Checked = true;
            type(form, "terrariaexepath_tb", "/no/such/Terraria.exe");

            // A path to no file gives the error box rather than an exception.
            Xunit.Assert.Equal("Error launching Terraria.exe", message_box_title(form, "join_btn"));
        }

        [Xunit.Fact]
        public void About_shows_the_about_box()
        {
            Xunit.Assert.Equal("About Terraria ServerSaver", message_box_title(open_main_form(), "about_btn"));
        }
    }
}
