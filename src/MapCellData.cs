/// <summary>
/// Holds one map cell: chip numbers per layer, lower-layer chip attributes, a placed-object UID, an
/// event ID and a packed attribute word, plus state and mineral, tree and mountain-crop references
/// that live only at runtime. Collision, flip, arable, fishing and mine values share m_attr, and
/// each has its own bit range given by a mask/shift pair in CellAttr. The typed setters and getters
/// call the private SetAttr/GetAttr with their pair. Serialize reads only the five persisted
/// fields. Clone copies the arrays element by element but assigns the three grid-data references
/// directly.
/// </summary>
public class MapCellData
{
	//--------
	// Types
	//--------
	public enum CellState : int
	{
		none = 0,
		plant = 1,
		mineral = 2,
		tree = 3,

		/// <summary>
		/// Numbering continues from tree = 3, so fence01 is 4 and fence12 is 15, which leaves 16
		/// for mountainCrop.
		/// </summary>
		fence01,
		fence02,
		fence03,
		fence04,
		fence05,
		fence06,
		fence07,
		fence08,
		fence09,
		fence10,
		fence11,
		fence12,

		mountainCrop = 16,
	}

	public enum CollisionType : int
	{
		None,		// なし
		Square,		// 矩形
	}

	public enum CellAttr : uint
	{
		ATTR_NONE = 0x00000000,
		/// <summary>
		/// Bits 0 to 2 hold values 0 to 7. No mask here covers bits 3 to 6.
		/// </summary>
		ATTR_COLLISION = 0x00000007,
		ATTR_H_FLIP = 0x00000080,
		ATTR_V_FLIP = 0x00000100,
		/// <summary>
		/// Bits 9 to 12 hold values 0 to 15. The fishing and mine masks below are also four bits
		/// wide.
		/// </summary>
		ATTR_ARABLE = 0x00001E00,
		ATTR_FISH = 0x0001E000,
		ATTR_MINE = 0x001E0000,

		/// <summary>
		/// Each shift equals the lowest bit of its mask. Because masks and shifts share one enum,
		/// several names have the same value (ATTR_NONE and ATTR_COLLISION_SHIFT are both 0).
		/// </summary>
		ATTR_COLLISION_SHIFT = 0,
		ATTR_H_FLIP_SHIFT = 7,
		ATTR_V_FLIP_SHIFT = 8,
		ATTR_ARABLE_SHIFT = 9,
		ATTR_FISH_SHIFT = 13,
		ATTR_MINE_SHIFT = 17,

		ATTR_MASK = 0xFFFFFFFF,
	}

	public enum ArableType : int
	{
		None,			// なし
		GrassLand,		// 草原
		ThinMeadow,		// 薄めの草地
		WetLand,		// 湿地帯
		WasteLand,		// 荒地
		SandyLand,		// 砂地
	}

	public enum FishingType : int
	{
		None,			// なし
		Level1,			// レベル1
		Level2,			// レベル2
		Level3,			// レベル3
		Level4,			// レベル4
		Level5,			// レベル5
		Level6,			// レベル6
		Level7,			// レベル7
		Level8,			// レベル8
	}

	public enum MineType : int
	{
		None,			// なし
		Gallery,		// 坑道
	}

	//--------
	// Field
	//--------
	public int[] m_nCell;			//!< マップチップ番号(マップチップ属性などにもアクセスしやすくしておく)
	public uint[] m_layerAttr;		//!< 下層のチップ属性
	public int m_objUID;			//!< 配置物 UID
	public uint m_attr;				//!< 地形属性(ビットフィールド)
	public int m_eventID;			//!< マップイベントID

	/// <summary>
	/// Reset clears this field but leaves the arrays and the three references below unchanged.
	/// </summary>
	CellState m_state;				//!< セルの状態
	MineralGridData m_mineral;		//!< 鉱物セルデータ
	TreeGridData m_tree;			//!< 樹木セルデータ
	MountainCropGridData m_mountainCrop;	//!< 山菜セルデータ

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public MapCellData()
	{
		// The integer fields start at 0 and the state at none. The arrays stay null until
		// Serialize or Clone sets them.
		Reset();
	}

	/// <summary>
	/// リセット
	/// </summary>
	public void Reset()
	{
		m_objUID = 0;
		m_attr = 0;
		m_eventID = 0;
		m_state = CellState.none;
	}

	/// <summary>
	/// 属性値をセットする
	/// </summary>
	public static void SetAttr(ref uint attr, uint value, CellAttr mask, CellAttr shift)
	{
		// Clears the masked bits, then ORs in the shifted value. The value is not masked, so it
		// must fit the field's width. For example, SetArable(WetLand = 3) ORs 3 << 9 = 0x600,
		// which lies inside 0x1E00.
		attr = (attr & ~((uint)mask)) | (value << ((int)shift));
	}

	/// <summary>
	/// 属性値を取得する
	/// </summary>
	public static uint GetAttr(ref uint attr, CellAttr mask, CellAttr shift)
	{
		// Masks first, then shifts down. Given attr 0x681: collision = 0x681 & 7 = 1 (Square), H
		// flip = (0x681 & 0x80) >> 7 = 1, and arable = 0x600 >> 9 = 3 (WetLand).
		return (attr & ((uint)mask)) >> ((int)shift);
	}

	/// <summary>
	/// 属性値を作る
	/// </summary>
	public static uint MakeAttr(uint value, CellAttr shift)
	{
		// Shifts without masking. Results for different fields can be ORed together to build a
		// whole attribute word.
		return (value << ((int)shift));
	}

	/// <summary>
	/// 属性値をセットする
	/// </summary>
	void SetAttr(uint value, CellAttr mask, CellAttr shift)
	{
		m_attr = (m_attr & ~((uint)mask)) | (value << ((int)shift));
	}

	/// <summary>
	/// 属性値を取得する
	/// </summary>
	uint GetAttr(CellAttr mask, CellAttr shift)
	{
		return (m_attr & ((uint)mask)) >> ((int)shift);
	}

	//============================================================================
	//============================================================================
	//============================================================================
	/*!
		@brief		当たり判定の属性を設定する
		@param[in]	nCollision		当たり判定属性
	*/
	public void SetCollision(CollisionType nCollision)
	{
		// CollisionType has values 0 and 1, which fit in the three-bit field.
		SetAttr((uint)nCollision, CellAttr.ATTR_COLLISION, CellAttr.ATTR_COLLISION_SHIFT);
	}

	/*!
		@brief		当たり判定の属性を設定する
	*/
	public void ResetCollision()
	{
		SetCollision(CollisionType.None);
	}

	/*!
		@brief		当たり判定の属性を取得する
	*/
	public CollisionType GetCollision()
	{
		return (CollisionType)GetAttr(CellAttr.ATTR_COLLISION, CellAttr.ATTR_COLLISION_SHIFT);
	}

	/*!
		@brief		画像の水平反転設定を
		@param[in]	isFlip		true...反転
	*/
	public void SetFlipH(bool isFlip)
	{
		SetAttr((uint)(isFlip ? 1 : 0), CellAttr.ATTR_H_FLIP, CellAttr.ATTR_H_FLIP_SHIFT);
	}

	/*!
		@brief		画像の水平反転を取得する
	*/
	public bool IsFlipH()
	{
		return GetAttr(CellAttr.ATTR_H_FLIP, CellAttr.ATTR_H_FLIP_SHIFT) != 0;
	}

	/*!
		@brief		画像の垂直反転設定を
		@param[in]	isFlip		true...反転
	*/
	public void SetFlipV(bool isFlip)
	{
		SetAttr((uint)(isFlip ? 1 : 0), CellAttr.ATTR_V_FLIP, CellAttr.ATTR_V_FLIP_SHIFT);
	}

	/*!
		@brief		画像の垂直反転を取得する
	*/
	public bool IsFlipV()
	{
		return GetAttr(CellAttr.ATTR_V_FLIP, CellAttr.ATTR_V_FLIP_SHIFT) != 0;
	}

	/*!
		@brief		耕作地属性を設定する
	*/
	public void SetArable(ArableType nArable)
	{
		SetAttr((uint)nArable, CellAttr.ATTR_ARABLE, CellAttr.ATTR_ARABLE_SHIFT);
	}

	/*!
		@brief		耕作地属性を取得する
	*/
	public ArableType GetArable()
	{
		return (ArableType)GetAttr(CellAttr.ATTR_ARABLE, CellAttr.ATTR_ARABLE_SHIFT);
	}

	/*!
		@brief		漁業属性を設定する
	*/
	public void SetFishing(FishingType nFishing)
	{
		// FishingType runs from 0 to 8, within the four-bit maximum of 15.
		SetAttr((uint)nFishing, CellAttr.ATTR_FISH, CellAttr.ATTR_FISH_SHIFT);
	}

	/*!
		@brief		漁業属性を取得する
	*/
	public FishingType GetFishing()
	{
		return (FishingType)GetAttr(CellAttr.ATTR_FISH, CellAttr.ATTR_FISH_SHIFT);
	}

	/*!
		@brief		採掘属性を設定する
	*/
	public void SetMine(MineType nMine)
	{
		SetAttr((uint)nMine, CellAttr.ATTR_MINE, CellAttr.ATTR_MINE_SHIFT);
	}

	/*!
		@brief		採掘属性を取得する
	*/
	public MineType GetMine()
	{
		return (MineType)GetAttr(CellAttr.ATTR_MINE, CellAttr.ATTR_MINE_SHIFT);
	}

	//============================================================================
	//============================================================================
	//============================================================================

	public void SetState(CellState state)
	{
		m_state = state;
	}

	public CellState GetState()
	{
		return m_state;
	}

	public bool IsStateFence()
	{
		// Returns true only for fence01 to fence12 (values 4 to 15). The states none, plant,
		// mineral, tree and mountainCrop return false.
		bool isFence = false;
		switch (m_state) {
			case CellState.fence01:
			case CellState.fence02:
			case CellState.fence03:
			case CellState.fence04:
			case CellState.fence05:
			case CellState.fence06:
			case CellState.fence07:
			case CellState.fence08:
			case CellState.fence09:
			case CellState.fence10:
			case CellState.fence11:
			case CellState.fence12:
				isFence = true;
				break;
		}
		return isFence;
	}

	public void SetMineral(MineralGridData mineral)
	{
		m_mineral = mineral;
	}

	public MineralGridData GetMineral()
	{
		return m_mineral;
	}

	public void SetTree(TreeGridData tree)
	{
		m_tree = tree;
	}

	public TreeGridData GetTree()
	{
		return m_tree;
	}

	public void SetMountainCrop(MountainCropGridData crop)
	{
		m_mountainCrop = crop;
	}

	public MountainCropGridData GetMountainCrop()
	{
		return m_mountainCrop;
	}

	/// <summary>
	/// 複製
	/// </summary>
	public MapCellData Clone()
	{
		MapCellData rvData = new MapCellData();
		if (rvData != null) {
			// Each array is copied into a new one, so edits to the clone's arrays do not reach
			// this cell. A null array stays null.
			if (m_nCell != null) {
				rvData.m_nCell = new int[m_nCell.Length];
				for (int i = 0; i < m_nCell.Length; i++) {
					rvData.m_nCell[i] = m_nCell[i];
				}
			}
			if (m_layerAttr != null) {
				rvData.m_layerAttr = new uint[m_layerAttr.Length];
				for (int i = 0; i < m_layerAttr.Length; i++) {
					rvData.m_layerAttr[i] = m_layerAttr[i];
				}
			}
			rvData.m_objUID = m_objUID;
			rvData.m_attr = m_attr;
			rvData.m_eventID = m_eventID;
			rvData.m_state = m_state;
			// Assigned as-is; no Clone is called on the grid data.
			rvData.m_mineral = m_mineral;
			rvData.m_tree = m_tree;
			rvData.m_mountainCrop = m_mountainCrop;
		}
		return rvData;
	}

	/// <summary>
	/// シリアライズ
	/// </summary>
	public void Serialize(BinParse.Object obj)
	{
		// Each value is read under the key matching its field name. State and grid data are not
		// read, so they keep the values set by Reset.
		m_nCell = obj.Serialize<int[]>("m_nCell");
		m_layerAttr = obj.Serialize<uint[]>("m_layerAttr");
		m_objUID = obj.Serialize<int>("m_objUID");
		m_attr = obj.Serialize<uint>("m_attr");
		m_eventID = obj.Serialize<int>("m_eventID");
	}
}
