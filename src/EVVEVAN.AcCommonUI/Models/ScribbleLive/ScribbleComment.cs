/*
 * Reports whether a comment was posted, together with a message.
 */
namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
	public  class  ScribbleComment
	{
	    public bool IsPosted { get; set; }

        public string Message { get; set; }
	}
}
