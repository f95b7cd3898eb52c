/*
 * Three media kinds: TV, Radio, and the combined RadioTv.
 */
namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    public enum MediaType
    {
        TV,
        Radio,
        RadioTv,
    }
}
