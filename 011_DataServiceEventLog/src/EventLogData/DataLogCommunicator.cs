/*
 * Public static entry points that each create a new IntCommunicator and return whether its POST
 * succeeded.
 */
namespace DataServiceEventLog
{
	public class DataLogCommunicator
	{
		public static bool InsertUpdateInformation(MetaStats item)
		{
			IntCommunicator ic = new IntCommunicator();
			return ic.InsertUpdateInformation(item);
		}
		public static bool InsertInAppMessage(ContactArgs item)
		{
			IntCommunicator ic = new IntCommunicator();
			return ic.InsertInAppMessage(item);
		}
	}
}
