/// <summary>
/// Holds a position, speed and interval, and Clone copies them while giving the copy its own FVec2.
/// </summary>
public class CharScheduleWander
{
	public FVec2	pos;
	public float	speed;
	public float	interval;
    public CharScheduleWander() { }

	public CharScheduleWander Clone()
	{
		CharScheduleWander clone = new CharScheduleWander();
		// When pos is null, the clone's pos stays null and nothing is dereferenced.
		if (this.pos != null)
		{
			clone.pos = new FVec2(this.pos.x, this.pos.y);
		}
		clone.speed = this.speed;
		clone.interval = this.interval;
		return clone;
	}
}
