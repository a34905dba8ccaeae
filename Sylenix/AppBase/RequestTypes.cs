/*
 * Request enums plus a typed native accessor for Interview, using the same unchecked pointer cast.
 */
namespace Sylenix.AppBase
{
	public enum RequestButtons
	{
	}

	public enum RequestIcon
	{
	}

	public enum RequestResultButton
	{
	}

	public partial class Interview
	{
		public unsafe fmAppBase.interview* interview()
		{
			return (fmAppBase.interview*)this.Unmanaged();
		}
	}
}
