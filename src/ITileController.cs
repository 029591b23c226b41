/// <summary>
/// Contract for tile controllers, with one method, EditorDestroyTile.
/// </summary>
public interface ITileController
{
	void EditorDestroyTile();
}
