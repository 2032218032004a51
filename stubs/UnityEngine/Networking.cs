// Stand-in for the Unity engine: the network manager. It loads the online scene when a host or
// client starts and the offline scene when the host stops; no traffic goes anywhere, since the
// other phone isn't here.
using UnityEngine.SceneManagement;

namespace UnityEngine.Networking
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;

        public string onlineScene = "";
        public string offlineScene = "";

        /// <summary>
        /// The first one stays across scenes; a later one removes itself.
        /// </summary>
        private void Awake()
        {
            if (singleton != null && singleton != this)
            {
                Destroy(gameObject);
                return;
            }
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        public void StartHost()
        {
            SceneManager.LoadScene(onlineScene);
        }

        public void StartClient()
        {
            SceneManager.LoadScene(onlineScene);
        }

        public void StopHost()
        {
            SceneManager.LoadScene(offlineScene);
        }

        public void ServerChangeScene(string newSceneName)
        {
            SceneManager.LoadScene(newSceneName);
        }
    }
}
