/*
 * Holds a Vector2 position, zero by default, and a speed, and Clone returns a copy with the same
 * values.
 */
using UnityEngine;

public class CharScheduleStand
{
	public Vector2	pos = Vector2.zero;
	public float	speed;
    public CharScheduleStand() { }
    
    
	public CharScheduleStand Clone()
	{
		return new CharScheduleStand
		{
            pos = new Vector2(this.pos.x, this.pos.y),
			speed = this.speed
		};
	}
}
