/*
 * Plain data holder pairing a header with a body text.
 */
#region Using Directives
#endregion

namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
    public class Contact1212
    {
        public string Header { get; set; }
        public string Text { get; set; }
    }
}
