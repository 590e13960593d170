namespace DBaccessor
{
    /// <summary>
    /// A recipe: its name.
    /// </summary>
    public struct FOODRECIPE
    {
        public string name_msg_id;
    }
}
