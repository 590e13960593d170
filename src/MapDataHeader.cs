/*
 * Holds a map's version, name, width, height and grid size. It provides a field-by-field Clone and
 * a Serialize that reads the four fields other than m_version by name.
 */
using System;
using UnityEngine;

public class MapDataHeader
{
	public UInt32 m_version;				//!< ファイルバージョン
	public string m_name;					//!< マップの名前
	public int m_width;						//!< マップ幅
	public int m_height;					//!< マップ高さ
	public int m_gridSize;					//!< 配置の解像度

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MapDataHeader()
	{
	}
	
	/// <summary>
	/// 複製
	/// </summary>
	public MapDataHeader Clone()
	{
		MapDataHeader rvData = new MapDataHeader();
		if (rvData != null) {
			rvData.m_version = m_version;
			// string.Copy throws ArgumentNullException when m_name is null.
			rvData.m_name = string.Copy(m_name);
			rvData.m_width = m_width;
			rvData.m_height = m_height;
			rvData.m_gridSize = m_gridSize;
		}
		return rvData;
	}
	
	/// <summary>
	/// シリアライズ
	/// </summary>
	public void Serialize(BinParse.Object obj)
	{
		// m_version is not read here and keeps its default of 0.
		m_name = obj.Serialize<string>("m_name");
		m_width = obj.Serialize<int>("m_width");
		m_height = obj.Serialize<int>("m_height");
		m_gridSize = obj.Serialize<int>("m_gridSize");
	}
}
