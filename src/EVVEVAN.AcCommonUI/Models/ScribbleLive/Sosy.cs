/*
 * Creator holds a post author's id, name and avatar; Medium pairs a media type with a URL.
 */
namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
    public class  Creator
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Avatar { get; set; }
    }

    public class  Medium
    {
        public string Type { get; set; }

        public string Url { get; set; }
    }
}
