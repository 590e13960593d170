namespace DBaccessor
{
    /// <summary>
    /// A contest rival: the NPC, its pet (dog race), its race AI and the range of its level.
    /// </summary>
    public struct FESTIVALINFO_RIVAL
    {
        public int npc_id;
        public int rival_ai;
        public int pet_id;
        public int point_min;
        public int point_max;
    }
}
