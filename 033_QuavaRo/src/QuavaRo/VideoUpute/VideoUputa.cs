/*
 * One video guide entry, filled from one ';'-separated downloaded line.
 */
namespace QuavaRo.VideoUpute
{
    public class VideoUputa
    {
        public string Naslov { get; set; }
        public string Aplikacija { get; set; }
        public string Link { get; set; }

    }
}
