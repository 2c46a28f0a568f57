/*
 * One server from the downloaded list, every field kept as text and empty when its element is
 * missing.
 */
namespace Terraria_ServerSaver
{
    public class xml_entry
    {
        public string name;
        public string address;
        public string port;
        public string online;
        public string players;
        public string url;
        public string description;
    }
}
