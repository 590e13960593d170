namespace DBaccessor
{
    /// <summary>
    /// A set of map sprites: where its data is and where each sprite stands.
    /// </summary>
    public struct MAPSPRITESET
    {
        public string datafolder;
        public string spriteSetName;
        public string spriteAnimeName;
        public MAPSPRITESET_DISTRIBUTE[] distribute;
    }
}
