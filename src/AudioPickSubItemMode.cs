/// <summary>
/// Selects how the sub-items of an audio item are picked on each play, ranging from disabled to
/// random, sequential or simultaneous modes.
/// </summary>
public enum AudioPickSubItemMode
{
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously
}
