/// <summary>
/// String helpers for resource paths.
/// </summary>
public static class StrUtil
{
	/// <summary>
	/// The path without its file extension: "Maps/1/chip_a.png" gives "Maps/1/chip_a".
	/// </summary>
	public static string StripExt(string in_path)
	{
		int dot = in_path.LastIndexOf('.');
		return (dot > in_path.LastIndexOf('/')) ? in_path.Substring(0, dot) : in_path;
	}

	/// <summary>
	/// The text up to and including the last separator: ("Maps/1/chip_a", "_") gives "Maps/1/chip_".
	/// Unchanged when the separator is absent.
	/// </summary>
	public static string Strip(string in_text, string in_separator)
	{
		int pos = in_text.LastIndexOf(in_separator);
		return (pos < 0) ? in_text : in_text.Substring(0, pos + in_separator.Length);
	}
}
