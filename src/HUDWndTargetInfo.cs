/*
 * Floats an info panel above a player's character for the item or crop that player is targeting.
 * setup stores the player number, seeds the cached state, places the panel and fills it.
 * changeContent rebuilds the panel's id only when the item, count, known flag, condition level,
 * harvest, fertilizer or water flag differs from the cache. On every frame the panel is
 * repositioned, taking the character's map position through world space into HUD space.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDWndTargetInfo : HUDWndValueBase
{
    private int m_playerNo;
    private HUDCtrlValue m_ctrlValue;

    private int m_itemInfoIdCur;
    private int m_numCur;
    private bool m_knownCur;
    private int m_condition0to2Cur;
    private bool m_harvest;
    private bool m_canBeGivenFertilizer;
    private bool m_canBeGivenWater;

    //----------------------

    public HUDWndTargetInfo()
    {
    }

    public void setup(int in_playerNo, int in_itemInfoId, int in_num, bool in_known, int in_condition, int in_absCondition0to2, bool in_harvest, bool in_canBeGivenFertilizer, bool in_canBeGivenWater)
    {
        m_playerNo = in_playerNo;

        // Value はアイテムウィンドウの表示を利用するので触らない.
        m_ctrlValue = gameObject.GetComponent<HUDCtrlValue>();

        m_itemInfoIdCur = 0;
        // The item id starts at 0 and the count at -1, so the first changeContent normally sees a
        // difference and builds the id. The remaining fields are seeded from the arguments.
        m_numCur = -1;
        m_knownCur = false;
        m_condition0to2Cur = in_absCondition0to2;
        m_harvest = in_harvest;
        m_canBeGivenFertilizer = in_canBeGivenFertilizer;
        m_canBeGivenWater = in_canBeGivenWater;

        setPositionToPlayer();
        changeContent(in_itemInfoId, in_num, in_known, in_condition, in_absCondition0to2, in_harvest, in_canBeGivenFertilizer, in_canBeGivenWater);
    }

    public void changeContent(int in_itemInfoId, int in_num, bool in_known, int in_condition, int in_absCondition0to2, bool in_harvest, bool in_canBeGivenFertilizer, bool in_canBeGivenWater)
    {
        int condition0to2 = in_absCondition0to2;

        // in_condition is not part of this comparison, so a call that differs only in it returns
        // here without a rebuild.
        if (condition0to2 == m_condition0to2Cur &&
            in_itemInfoId == m_itemInfoIdCur &&
            in_num == m_numCur &&
            m_knownCur == in_known &&
            m_harvest == in_harvest &&
            m_canBeGivenFertilizer == in_canBeGivenFertilizer &&
            m_canBeGivenWater == in_canBeGivenWater
            )
        {
            return;
        }

        m_itemInfoIdCur = in_itemInfoId;
        m_numCur = in_num;
        m_knownCur = in_known;
        m_condition0to2Cur = condition0to2;
        m_harvest = in_harvest;
        m_canBeGivenFertilizer = in_canBeGivenFertilizer;
        m_canBeGivenWater = in_canBeGivenWater;

        HUDCtrlIdContainer idContainer = gameObject.GetComponent<HUDCtrlIdContainer>();

        if (idContainer == null)
        {
            // If the id container is missing it is added, so this path always has one to set.
            idContainer = gameObject.AddComponent<HUDCtrlIdContainer>();
        }

        // 収穫前は情報屋から.
        HUDId idItem = HUDIdItemBeforeHarvest.create(in_itemInfoId, in_known, in_num, in_condition, in_absCondition0to2, in_harvest, in_canBeGivenFertilizer, in_canBeGivenWater);
        idContainer.setHUDId(idItem);

        if (m_ctrlValue != null)
        {
            // Refreshes the value control with dirty set, so it redraws from the new id.
            m_ctrlValue.updateItem(true);
        }
    }

    //----------------------

    private void setPositionToPlayer()
    {
        Vector2 pos = getPlayerPos(m_playerNo);

        Vector3 position;
        if (HUDManager.convertMapPosToWorld(pos, out position))
        {
            // The panel sits 100 world units above the character. If either conversion fails, the
            // previous position is kept.
            float offsetY = 100f;
            position.y += offsetY;

            Vector3 hudPos;
            if (HUDManager.convertWorldToHUD(position, out hudPos))
            {
                gameObject.transform.localPosition = hudPos;
            }
        }
    }

    // 二つのキャラ基準にして対象座標を取得.
    private Vector2 getPlayerPos(int in_playerNo)
    {
        // character.
        CharManager charMgr = CharManager.GetInstance();

        if (charMgr != null)
        {
            int charNo = 0;
            switch (in_playerNo)
            {
                // Only player 0 resolves to a character, through the PlayerController's char id.
                // For 1 or any other number charNo stays 0, and Vector2.zero is returned.
                case 0: { PlayerController pc = PlayerController.GetInstance(); if (pc != null) { charNo = pc.GetCharID(); } } break;
                case 1: { } break;
            }

            if (charNo != 0)
            {
                BlgCharController blg = charMgr.Get(charNo);
                if (blg != null)
                {
                    return blg.GetPos();
                }
            }
        }

        return Vector2.zero;
    }

    /// <summary>
    /// This override does not call base.UpdateImpl, so HUDWndValueBase's per-frame value update
    /// does not run. The value control is only refreshed from changeContent.
    /// </summary>
    protected override void UpdateImpl()
    {
        setPositionToPlayer();
    }
}
