// Stands in for the editor's scene and prefab files: helpers that the scene builders use to make
// objects, canvases and blank named placeholder textures in code.
using System;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    internal static class Build
    {
        /// <summary>
        /// The object at the path under parent (or at the scene's root), made with any missing
        /// objects on the way.
        /// </summary>
        public static GameObject Obj(string path, Transform parent = null)
        {
            GameObject go = null;
            foreach (string name in path.Split('/'))
            {
                Transform found = parent == null ? null : parent.FindChild(name);
                if (found == null)
                {
                    go = new GameObject(name);
                    go.transform.SetParent(parent, false);
                }
                else
                {
                    go = found.gameObject;
                }
                parent = go.transform;
            }
            return go;
        }

        public static GameObject Obj(string path, Transform parent, Vector3 localPosition, bool active = true)
        {
            GameObject go = Obj(path, parent);
            go.transform.localPosition = localPosition;
            go.SetActive(active);
            return go;
        }

        public static Texture2D Tex(string name)
        {
            return new Texture2D(1, 1) { name = name };
        }

        /// <summary>
        /// Textures named prefix0, prefix1, ...
        /// </summary>
        public static Texture2D[] Texs(string prefix, int count)
        {
            var list = new Texture2D[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = Tex(prefix + i);
            }
            return list;
        }

        public static Texture2D[] Texs(params string[] names)
        {
            return Array.ConvertAll(names, Tex);
        }

        /// <summary>
        /// A RawImage at the path, showing texture.
        /// </summary>
        public static RawImage Image(Transform parent, string path, Texture2D texture, bool active = true)
        {
            GameObject go = Obj(path, parent);
            go.SetActive(active);
            RawImage image = go.AddComponent<RawImage>();
            image.texture = texture;
            return image;
        }

        public static Text Label(Transform parent, string path, bool active = true)
        {
            GameObject go = Obj(path, parent);
            go.SetActive(active);
            return go.AddComponent<Text>();
        }

        /// <summary>
        /// A canvas prefab with its hooks component; fill its children, then pass it to
        /// Engine.Prefab.
        /// </summary>
        public static Canvas Canvas<THooks>(string name) where THooks : Component
        {
            GameObject go = new GameObject(name);
            go.AddComponent<THooks>();
            return go.AddComponent<Canvas>();
        }

        public static Camera Cam(string path, Transform parent, bool active)
        {
            GameObject go = Obj(path, parent);
            go.SetActive(active);
            return go.AddComponent<Camera>();
        }

        /// <summary>
        /// The GameController: StartGame with the scene's type, Setting and UserData.
        /// </summary>
        public static StartGame GameController(Config.sceneType sceneId)
        {
            GameObject go = Obj("GameController");
            go.tag = "GameController";
            StartGame startGame = go.AddComponent<StartGame>();
            startGame.sceneId = sceneId;
            go.AddComponent<Setting>();
            go.AddComponent<UserData>();
            return startGame;
        }

        public static void LoadingScene()
        {
            LoadingScene loading = Obj("LoadingScene").AddComponent<LoadingScene>();
            loading.loadDetails = new LoadDetails { prefab = Engine.Prefab(Canvas<LoadHooks>("LoadCanvas")) };
        }
    }
}
