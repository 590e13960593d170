/*
 * Holds two-element cell, isTarget and grid arrays, allocated when constructed.
 */
using UnityEngine;

public class MapGrid
{
	public ushort[] cell = new ushort[2];
	public bool[] isTarget = new bool[2];
	public ushort[] grid = new ushort[2];

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MapGrid()
	{
		// nothing
	}
}
