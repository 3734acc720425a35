namespace BelviLix
{
	/// <summary>
	/// Reader events with no args of their own (moved down from 001's Enum.cs: 002's card-reader
	/// event args use it).
	/// </summary>
	public enum CustomEventType
	{
		CardInserted
	}
}
