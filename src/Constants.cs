/// <summary>
/// Shared constants, among them the label of the A/B test variant.
/// </summary>
public static class Constants
{
	public const string AB_TEST_VARIANT = "A";
}
