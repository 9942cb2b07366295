/*
 * Loads GameScene on the frame the left mouse button goes down.
 */
using UnityEngine;

public class ClearClick : MonoBehaviour
{
	public void Update()
	{
		//クリックしたらGameSceneに移行する処理
		if (Input.GetMouseButtonDown(0))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
		}
	}
}
