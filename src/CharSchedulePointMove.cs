/// <summary>
/// Holds a move target and speed. Clone gives the copy its own FVec2, and leaves pos null when it
/// is unset.
/// </summary>
public class CharSchedulePointMove
{
	public FVec2 pos;
	public float speed;
    public CharSchedulePointMove() { }

	public CharSchedulePointMove Clone()
	{
		CharSchedulePointMove clone = new CharSchedulePointMove();
		if (this.pos != null)
		{
			clone.pos = new FVec2(this.pos.x, this.pos.y);
		}
		clone.speed = this.speed;
		return clone;
	}
}
