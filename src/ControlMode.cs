/// <summary>
/// Values start at 1, so a default 0 matches no member.
/// </summary>
public enum ControlMode
{
	simple = 1, 
	touch = 2
}
