/// <summary>
/// Holds the speed, wait range and cell range, and Clone copies every field by value.
/// </summary>
public class CharScheduleRandMove
{
    public CharScheduleRandMove() { }
	public float	speed;
	public float	waitMin;
	public float	waitMax;
	/// <summary>
	/// Unless set, the cell range defaults to 1 to 2.
	/// </summary>
	public int cellMin = 1;
	public int cellMax = 2;

	public CharScheduleRandMove Clone()
	{
		CharScheduleRandMove clone = new CharScheduleRandMove();
		clone.speed = this.speed;
		clone.waitMin = this.waitMin;
		clone.waitMax = this.waitMax;
		clone.cellMin = this.cellMin;
		clone.cellMax = this.cellMax;
		return clone;
	}
}
