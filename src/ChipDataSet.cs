using UnityEngine;

/// <summary>
/// The map chips of one map: the header names the chip texture, which Create takes in.
/// </summary>
public class ChipDataSet
{
	public class Header
	{
		public string m_chipTextureFile;

		public void Serialize(BinParse.Object obj)
		{
			m_chipTextureFile = obj.Serialize<string>("m_chipTextureFile");
		}
	}

	public Header m_header;
	public Texture2D m_texture;

	public void Create(Texture2D in_texture)
	{
		m_texture = in_texture;
	}

	public ChipDataSet Clone()
	{
		ChipDataSet rvData = new ChipDataSet();
		rvData.m_header = new Header();
		rvData.m_header.m_chipTextureFile = m_header.m_chipTextureFile;
		rvData.m_texture = m_texture;
		return rvData;
	}

	public void Serialize(BinParse.Object obj)
	{
		m_header = obj.Serialize<Header>("m_header");
	}
}
