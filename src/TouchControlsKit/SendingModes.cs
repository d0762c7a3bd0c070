/*
 * Three delivery modes matching Unity's SendMessage, SendMessageUpwards and BroadcastMessage.
 */
namespace TouchControlsKit
{
	public enum SendingModes : byte
	{
		SendMessage,
		SendMessageUpwards,
		BroadcastMessage
	}
}
