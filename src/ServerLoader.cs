/*
 * Downloads the server list named by the server_list_url app setting, turns each /servers/server
 * element into an xml_entry and publishes the result in entries and ServersFound. UpdateEntries
 * works only on locals until its last lines, so a failed download or bad XML ends in a new,
 * usually empty, list and a true return instead of an exception.
 */
namespace Terraria_ServerSaver
{
    public class ServerLoader
    {
        public System.Collections.Generic.List<xml_entry> entries = new System.Collections.Generic.List<xml_entry>();
        public int ServersFound { get; private set; }
        private main_form parent_form;

        public ServerLoader(main_form parent)
        {
            parent_form = parent;
        }

        /// <summary>
        /// Downloads the list of known servers from the address in the "server_list_url" setting.
        /// Runs on a background thread: touches no control, never throws.
        /// </summary>
        /// <returns>true if there were errors, false if the whole list was read.</returns>
        public bool UpdateEntries()
        {
            // Filled here and swapped into entries in one assignment, so a reader of entries sees
            // the old list or the new one, never one still being appended to.
            System.Collections.Generic.List<xml_entry> new_entries = new System.Collections.Generic.List<xml_entry>();
            bool errors = false;

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                using (System.Net.WebClient client = new System.Net.WebClient())
                    doc.Load(new System.IO.MemoryStream(client.DownloadData(System.Configuration.ConfigurationManager.AppSettings["server_list_url"])));

                // Two server elements give two entries and ServersFound 2; an element with no
                // children still adds an entry of empty strings.
                foreach (System.Xml.XmlNode node in doc.SelectNodes("/servers/server"))
                {
                    xml_entry entry = new xml_entry();
                    entry.name = ReadField(node, "name");
                    entry.address = ReadField(node, "address");
                    entry.port = ReadField(node, "port");
                    entry.online = ReadField(node, "online");
                    entry.players = ReadField(node, "players");
                    entry.url = ReadField(node, "url");
                    entry.description = ReadField(node, "description");
                    new_entries.Add(entry);
                }
            }
            catch
            {
                errors = true;
            }

            entries = new_entries;
            ServersFound = new_entries.Count;
            return errors;
        }

        /// <summary>
        /// Returns the text of the first child element with that name, or an empty string when
        /// there is none.
        /// </summary>
        private static string ReadField(System.Xml.XmlNode node, string field_name)
        {
            System.Xml.XmlElement field = node[field_name];
            return field != null ? field.InnerText : "";
        }
    }
}
