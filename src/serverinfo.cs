/*
 * Serializable saved server; ShowLabel gives the list text, so name Home, address host and port
 * 7777 show as "Home (host:7777)".
 */
namespace Terraria_ServerSaver
{
    [System.Serializable]
    public class serverinfo
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }

        public string ShowLabel
        {
            get { return Name + " (" + Address + ":" + Port + ")"; }
        }

        public serverinfo(string name, string address, int port, string password)
        {
            Name = name;
            Address = address;
            Port = port;
            Password = password;
        }
    }
}
