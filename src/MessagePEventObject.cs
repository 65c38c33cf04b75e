/// <summary>
/// An event object carrying a string; for EffectAudio events Lantalin plays it through
/// AudioController.Play.
/// </summary>
public class MessagePEventObject : PEventObject {
	public string message;

	public MessagePEventObject(PEvent _type, string _message) : base(_type) {
		message = _message;
	}
}
