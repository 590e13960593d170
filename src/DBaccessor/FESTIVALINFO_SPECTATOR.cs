namespace DBaccessor
{
    /// <summary>
    /// A festival spectator: the NPC and where it stands.
    /// </summary>
    public struct FESTIVALINFO_SPECTATOR
    {
        public int npc_id;
        public float pos_x;
        public float pos_y;
    }
}
