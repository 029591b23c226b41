public static class StringExtensions
{
	// Text that is not a whole number counts as 0.
	public static int ToInt(this string text)
	{
		return int.TryParse(text, out int value) ? value : 0;
	}
}
