/*
 * Base class and helpers for the window tests: each test gets its own settings folder, finds
 * controls by name, answers modal windows from Application.Idle and polls while pumping messages;
 * list_site serves the server list over HTTP. Tests run one at a time because they change
 * process-wide environment variables, move the cursor and bind one port.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Terraria_ServerSaver.Tests
{
    /// <summary>
    /// Each test gets its own settings folder (Mono reads ApplicationData from XDG_CONFIG_HOME)
    /// and closes the windows it opened.
    /// </summary>
    public abstract class form_test : System.IDisposable
    {
        /// <summary>
        /// A new name per instance, and xUnit builds one instance per test, so no test sees
        /// another's settings.
        /// </summary>
        private readonly string config_dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
        private readonly System.Collections.Generic.List<main_form> forms = new System.Collections.Generic.List<main_form>();

        protected form_test()
        {
            // Process-wide, so it has to be set before the test opens any window.
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config_dir);
        }

        // Opens the main window as Program does: its Load event reads the settings and starts the download.
        protected main_form open_main_form()
        {
            main_form form = new main_form();
            forms.Add(form);
            form.Show();
            System.Windows.Forms.Application.DoEvents();
            return form;
        }

        protected static T find<T>(System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            // Searches all descendants; an unknown name throws IndexOutOfRangeException and a
            // control of another type throws InvalidCastException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        protected static void click(System.Windows.Forms.Control parent, string button)
        {
            // PerformClick runs the handler synchronously, so a click that opens a dialog returns
            // only after it closes.
            find<System.Windows.Forms.Button>(parent, button).PerformClick();
        }

        protected static string status(main_form form)
        {
            return find<System.Windows.Forms.StatusStrip>(form, "statusStrip").Items[0].Text;
        }

        protected static string[] saved_labels(main_form form)
        {
            System.Windows.Forms.ListBox list = find<System.Windows.Forms.ListBox>(form, "savedservers_lb");
            string[] labels = new string[list.Items.Count];
            list.Items.CopyTo(labels, 0);
            return labels;
        }

        // Runs each step on the next modal window that opens (a dialog or a message box), in turn.
        // Steps record what they see rather than assert: they run inside the program's modal loop.
        protected static void on_modal(params System.Action<System.Windows.Forms.Form>[] steps)
        {
            // Needs at least one step: with none, the first modal window would make Dequeue throw.
            System.Collections.Generic.Queue<System.Action<System.Windows.Forms.Form>> queue = new System.Collections.Generic.Queue<System.Action<System.Windows.Forms.Form>>(steps);
            System.Collections.Generic.List<System.Windows.Forms.Form> handled = new System.Collections.Generic.List<System.Windows.Forms.Form>();
            System.EventHandler idle = null;
            idle = (sender, e) =>
            {
                // A copy, because a step may open or close forms while the loop runs.
                foreach (System.Windows.Forms.Form open in new System.Collections.ArrayList(System.Windows.Forms.Application.OpenForms))
                {
                    // handled keeps a window that stays open from taking a second step on later
                    // idle events.
                    if (open.Modal && open.Visible && !handled.Contains(open))
                    {
                        handled.Add(open);
                        System.Action<System.Windows.Forms.Form> step = queue.Dequeue();
                        // Unsubscribed before the last step runs, so a window opened inside it
                        // meets no handler and no empty queue.
                        if (queue.Count == 0)
                            System.Windows.Forms.Application.Idle -= idle;
                        step(open);
                        return;
                    }
                }
            };
            System.Windows.Forms.Application.Idle += idle;
        }

        protected static bool wait_for(System.Func<bool> condition)
        {
            // Polls every 50 ms for up to 20 seconds, then returns the condition's last value for
            // the caller to assert.
            System.DateTime until = System.DateTime.Now.AddSeconds(20);
            while (!condition() && System.DateTime.Now < until)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        protected static string stubs_dir()
        {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the output folder to the first parent holding stubs; trimming the
            // trailing slash makes GetDirectoryName step up a level instead of only dropping that
            // slash.
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs")))
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            return System.IO.Path.Combine(dir, "stubs");
        }

        public void Dispose()
        {
            foreach (main_form form in forms)
                form.Dispose();
            // Deletes the settings folder and all it holds, if anything created it.
            if (System.IO.Directory.Exists(config_dir))
                System.IO.Directory.Delete(config_dir, true);
        }
    }

    /// <summary>Serves one body at the test settings' server_list_url (http://127.0.0.1:8766/servers.xml); 404 when it is null.</summary>
    public sealed class list_site : System.IDisposable
    {
        private readonly System.Net.HttpListener listener = new System.Net.HttpListener();
        private readonly string body;

        public list_site(string body)
        {
            this.body = body;
            listener.Prefixes.Add("http://127.0.0.1:8766/");
            listener.Start();
            listener.BeginGetContext(answer, null);
        }

        private void answer(System.IAsyncResult result)
        {
            System.Net.HttpListenerContext context;
            // Closing the listener completes the pending wait and EndGetContext throws; returning
            // ends the chain.
            try { context = listener.EndGetContext(result); }
            catch (System.Exception) { return; }
            // Re-armed before answering, so every request gets the same body.
            listener.BeginGetContext(answer, null);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body ?? "");
            // A null body gives a 404 with empty content, which WebClient raises as an exception.
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            // Frees the port for the next list_site.
            listener.Close();
        }
    }
}
