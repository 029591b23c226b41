/*
 * Skin categories, Knife 0 and Character 1; their order sets ISkin.CATEGORY_COUNT.
 */
namespace BRARENEX.Core
{
	public enum SkinCategory
	{
		Knife,
		Character
	}
}
