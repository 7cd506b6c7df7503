// Accessor of the hidden strings: returns the id as text and nothing else (no table is shipped).
internal static class ResourceStrings
{
	internal static string GetString(int id) { return id.ToString(); }
}
