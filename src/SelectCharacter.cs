/// <summary>
/// An enumeration whose only value is Girl.
/// </summary>
public enum SelectCharacter
{
	Girl
}
