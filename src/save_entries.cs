/*
 * Serializable record of what is kept between runs: the exe path, launch mode, saved servers, a
 * count, a version string and the main window's position and size.
 */
namespace Terraria_ServerSaver
{
    [System.Serializable]
    public class save_entries
    {
        public string terraria_exe_path;
        public int number_of_entries;
        public string TSS_version;
        public System.Collections.Generic.List<serverinfo> servers_list;
        public bool launchsteam;
        public int main_form_x;
        public int main_form_y;
        public int main_form_width;
        public int main_form_height;
    }
}
