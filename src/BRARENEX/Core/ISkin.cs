/*
 * Skins expose a cumulative hash; CATEGORY_COUNT is the last category plus one, which is 2.
 */
namespace BRARENEX.Core
{
	public interface ISkin
	{
		const int CATEGORY_COUNT = (int)SkinCategory.Character + 1;

		string GetCommulativeHash();
	}
}
