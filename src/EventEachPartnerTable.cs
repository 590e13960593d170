/*
 * Reads rows of EVENTEACHPARTNER through the DBTable indexer, with one getter per column. Each
 * getter looks up the row by in_id, then for array columns indexes the array with its second
 * argument; single-value columns take only the row id. That second index is not checked, so an
 * index at or past an array's length throws.
 */
using DBaccessor;

/// <summary>
/// g_db.EventEachPartner: the rows, and a getter for each talk and flag of a partner.
/// </summary>
public class EventEachPartnerTable : DBTable<EVENTEACHPARTNER>
{
    /// <summary>
    /// Only forwards in_name to the DBTable constructor.
    /// </summary>
    public EventEachPartnerTable(string in_name) : base(in_name)
    {
    }

    /// <summary>
    /// Example: get_date_start(r, 2) returns this[r].date_start[2], the third element.
    /// </summary>
    public int get_date_start(int in_id, int in_type) { return this[in_id].date_start[in_type]; }
    public int get_invitefestival_invite_event_id(int in_id, int in_type) { return this[in_id].invitefestival_invite_event_id[in_type]; }
    public int get_invitefestival_invite_flag_id(int in_id, int in_type) { return this[in_id].invitefestival_invite_flag_id[in_type]; }
    public int get_invitefestival_invited_event_id(int in_id, int in_type) { return this[in_id].invitefestival_invited_event_id[in_type]; }
    /// <summary>
    /// in_marriage is used only as an index, so 0 reads the first element and 1 the second.
    /// </summary>
    public int get_firework_event00(int in_id, int in_marriage) { return this[in_id].firework_event00[in_marriage]; }
    public int get_firework_event01(int in_id, int in_marriage) { return this[in_id].firework_event01[in_marriage]; }
    public int get_firework_event02(int in_id, int in_marriage) { return this[in_id].firework_event02[in_marriage]; }
    public int get_starynight_event00(int in_id, int in_marriage) { return this[in_id].starynight_event00[in_marriage]; }
    public int get_starynight_event01(int in_id, int in_marriage) { return this[in_id].starynight_event01[in_marriage]; }
    public int get_starynight_event02(int in_id, int in_marriage) { return this[in_id].starynight_event02[in_marriage]; }
    public int get_moon_event00(int in_id, int in_marriage) { return this[in_id].moon_event00[in_marriage]; }
    public int get_moon_event01(int in_id, int in_marriage) { return this[in_id].moon_event01[in_marriage]; }
    public int get_moon_event02(int in_id, int in_marriage) { return this[in_id].moon_event02[in_marriage]; }
    public int get_newYearsEve_event20(int in_id, int in_marriage) { return this[in_id].newYearsEve_event20[in_marriage]; }
    public int get_newYearsEve_event21(int in_id, int in_marriage) { return this[in_id].newYearsEve_event21[in_marriage]; }
    /// <summary>
    /// The A08 and A09 columns hold one value per row, so these getters take no second index.
    /// </summary>
    public int get_A08_event00(int in_id) { return this[in_id].A08_event00; }
    public int get_A08_event00_A1(int in_id) { return this[in_id].A08_event00_A1; }
    public int get_A08_event00_A2(int in_id) { return this[in_id].A08_event00_A2; }
    public int get_A08_event10(int in_id) { return this[in_id].A08_event10; }
    /// <summary>
    /// Unlike invitefestival_invite_flag_id, this flag column has one value per row, not one per
    /// type.
    /// </summary>
    public int get_A08_invite_flag_id(int in_id) { return this[in_id].A08_invite_flag_id; }
    public int get_A09_event00(int in_id) { return this[in_id].A09_event00; }
    public int get_A09_event00_A1(int in_id) { return this[in_id].A09_event00_A1; }
    public int get_A09_event00_A2(int in_id) { return this[in_id].A09_event00_A2; }
}
