using DBaccessor;

/// <summary>
/// The game's database tables (see DBTable).
/// </summary>
public static class g_db
{
}
