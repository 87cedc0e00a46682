// Stand-in for the obfuscator's string decoder (RuntimeHelper.GetString), which is not part of the
// project's code. It decodes nothing: every id gives a placeholder made from the id.
public static class RuntimeHelper
{
	public static string GetString(int id)
	{
		return "s" + id;
	}
}
