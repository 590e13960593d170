/*
 * Holds one map as a header and a flat array of cells. Clone deep-copies both through their own
 * Clone methods, and Serialize fills both from a BinParse.Object.
 */
using System;
using UnityEngine;

public class MapData
{
	public MapDataHeader m_header;
	public MapCellData[] m_cellData;

	public MapData()
	{
	}

	/// <summary>
	/// 複製
	/// </summary>
	public MapData Clone()
	{
		MapData rvData = new MapData();
		if (rvData != null) {
			// Calls Clone on the header and on every cell, so a null header or null element
			// throws.
			rvData.m_header = m_header.Clone();
			if (m_cellData != null) {
				rvData.m_cellData = new MapCellData[m_cellData.Length];
				for (int i = 0; i < m_cellData.Length; i++) {
					rvData.m_cellData[i] = m_cellData[i].Clone();
				}
			}
		}
		return rvData;
	}

	/// <summary>
	/// シリアライズ
	/// </summary>
	public void Serialize(BinParse.Object obj)
	{
		m_header = obj.Serialize<MapDataHeader>("m_header");
		m_cellData = obj.Serialize<MapCellData[]>("m_cellData");
	}
}
