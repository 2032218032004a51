using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the object "LoadingScene": every scene change shows the loading canvas first, then loads
/// the scene by its build index.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public LoadDetails loadDetails;

	public void Load(int pSceneNo) {
		loadDetails.Show();
		SceneManager.LoadScene(pSceneNo);
	}
}
