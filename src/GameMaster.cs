using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMaster : MonoBehaviour
{
	public SoundManager soundManager;

	// Moves the saved level by step and reloads the game scene.
	public static void ChangeLevel(int step)
	{
		Storage.SetInt("level", Storage.GetInt("level") + step);
		Storage.Save();
		SceneManager.LoadScene("Game");
	}
}
