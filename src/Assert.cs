using UnityEngine;

/// <summary>
/// Checks of the game's own code: a failed check is logged as an error. Internal, so that it does not
/// hide the test framework's Assert from the tests.
/// </summary>
internal static class Assert
{
	public static void Message(bool in_condition, string in_message)
	{
		if (!in_condition) {
			Debug.LogError("Assert: " + in_message);
		}
	}
}
