// Stands in for the editor's scene and prefab files of scenes 0 to 3 (title, course select,
// Bluetooth menu, credits): only the objects, names, tags, components and field values that the
// scripts look up, with blank named placeholder textures.
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.StandIn;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builds the four menu scenes in code. Register links each scene index and name to its
    /// builder. Each builder makes the GameController with its scene type, fills StartGame's fields
    /// with canvas prefabs and their texture sets, and adds the loading screen. Sets that change
    /// with language come from ByLanguage, in the order of Languages. A canvas first shows the
    /// first texture of its set, which is the ja one. BackTop and BackMenu build the back canvases
    /// shared by several scenes.
    /// </summary>
    internal static class MenuScenes
    {
        /// <summary>
        /// Index 0 is ja and index 3 is en. ByLanguage and the course scenes' wait textures both
        /// follow this order.
        /// </summary>
        private static readonly string[] Languages = { "ja", "zh", "zh_TW", "en", "ko" };

        /// <summary>
        /// One texture a language: ja, zh, zh_TW, en, ko, then any more names given.
        /// </summary>
        private static Texture2D[] ByLanguage(string prefix, params string[] more)
        {
            var names = new string[Languages.Length + more.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // For example, ByLanguage("credit", "other") gives credit_ja, credit_zh,
                // credit_zh_TW, credit_en, credit_ko and then credit_other: six textures.
                names[i] = prefix + "_" + (i < Languages.Length ? Languages[i] : more[i - Languages.Length]);
            }
            return Texs(names);
        }

        public static void Register()
        {
            Engine.AddScene(0, "Top", Top);
            Engine.AddScene(1, "Menu", Menu);
            Engine.AddScene(2, "Bluetooth", Bluetooth);
            Engine.AddScene(3, "Credit", Credit);
        }

        private static void Top()
        {
            StartGame startGame = GameController(Config.sceneType.Top);
            Texture2D[] logos = ByLanguage("logo");
            Canvas top = Canvas<TopHooks>("TopCanvas");
            Image(top.transform, "TopLogo", logos[0]);
            startGame.topDetails = new TopDetails { prefab = Engine.Prefab(top), topLogo = logos };
            LoadingScene();
            Cam("TitleCamera", null, true).gameObject.AddComponent<RotateCamera>();
        }

        private static void Menu()
        {
            StartGame startGame = GameController(Config.sceneType.Menu);
            // lv0 to lv6, shared by the course list and the game mode canvas.
            Texture2D[] numLev = Texs("lv", 7);

            Canvas course = Canvas<CourseHooks>("CourseCanvas");
            var menus = new GameObject[5];
            // menus[0] is the list itself, and menus[1] to menus[4] are its entries.
            menus[0] = Obj("CourseList", course.transform);
            var clip = new AnimationClip();
            // All four entries share one clip, whose single event at 0.5 names FadeInText.
            clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = "FadeInText" });
            for (int i = 1; i <= 4; i++)
            {
                GameObject entry = Obj("Course" + i, menus[0].transform);
                menus[i] = entry;
                Label(entry.transform, "Name", false);
                Obj("Level", entry.transform).SetActive(false);
                Image(entry.transform, "NumLv", null, false);
                entry.AddComponent<TextFadeIn>();
                entry.AddComponent<Animation>().clip = clip;
                // Entries start hidden. Program.Buttons only lets SelectCourse n be tapped while
                // CourseList/Coursen is active.
                entry.SetActive(false);
            }
            for (int i = 1; i <= 3; i++)
            {
                Image(course.transform, "Page/Page" + i, null);
            }
            // These are the page buttons that Program.Buttons looks up as Right and Left.
            Obj("Left", course.transform);
            Obj("Right", course.transform);
            course.gameObject.AddComponent<ButtonFadeIn>().menus = menus;

            Canvas mode = Canvas<GameModeHooks>("GameModeCanvas");
            Texture2D[] vrKanso = ByLanguage("vr");
            Image(mode.transform, "VRMode", vrKanso[0]);
            Image(mode.transform, "Center/CourseView/Course", null);
            Label(mode.transform, "Center/CourseNameBg/CourseName");
            Image(mode.transform, "Center/CourseNameBg/LevNum", null);
            Image(mode.transform, "Center/CourseNameBg/Crown", Tex("crown"), false);
            for (int i = 1; i <= 6; i++)
            {
                Image(mode.transform, "Center/Best/Time" + i, null);
            }

            startGame.courseDetails = new CourseDetails
            {
                prefab = Engine.Prefab(course),
                numLev = numLev,
                pageMark = Texs("page_off", "page_on"),
                gameModeDetails = new GameModeDetails
                {
                    prefab = Engine.Prefab(mode),
                    numLev = numLev,
                    num = Texs("num", 10),
                    Course = Texs("course", 13),
                    vrKanso = vrKanso,
                    trainSelectDetails = new TrainSelectDetails { prefab = Engine.Prefab(Canvas<TrainSelectHooks>("TrainSelectCanvas")) }
                }
            };
            startGame.backTopDetails = BackTop();
            startGame.backMenuDetails = BackMenu();
            LoadingScene();

            // TrainSouko1's camera starts on and TrainSouko2's starts off. Under TrainSouko2, only
            // the TrainCar particle object starts active.
            Cam("TrainSouko1/CameraWork", null, true);
            GameObject souko2 = Obj("TrainSouko2");
            Cam("CameraWork", souko2.transform, false);
            Obj("TrainCar/Carobj1/Particle System", souko2.transform);
            Obj("TrainDl/Carobj1/Particle System", souko2.transform).SetActive(false);
        }

        private static BackTopDetails BackTop()
        {
            Canvas back = Canvas<BackTopHooks>("BackTopCanvas");
            Obj("Back1", back.transform);
            // Only Back1 starts shown.
            Obj("Back2", back.transform).SetActive(false);
            return new BackTopDetails { prefab = Engine.Prefab(back) };
        }

        private static BackMenuDetails BackMenu()
        {
            return new BackMenuDetails { prefab = Engine.Prefab(Canvas<BackMenuHooks>("BackMenuCanvas")) };
        }

        private static void Bluetooth()
        {
            StartGame startGame = GameController(Config.sceneType.Bluetooth);
            Canvas menu = Canvas<MultiPeerMenuHooks>("MultiPeerMenuCanvas");
            Label(menu.transform, "Panel/Host/Text");
            Label(menu.transform, "Panel/Clint/Text");
            startGame.multiPeerMenuDetails = new MultiPeerMenuDetails { prefab = Engine.Prefab(menu) };
            startGame.backMenuDetails = BackMenu();
            LoadingScene();
            Obj("BluetoothOfAndroid").AddComponent<AndroidBluetooth>();
            // The offline scene is "Bluetooth", the name Register gives scene 2.
            Obj("NetworkManager").AddComponent<NetworkManager>().offlineScene = "Bluetooth";
        }

        private static void Credit()
        {
            StartGame startGame = GameController(Config.sceneType.Credit);
            // Six textures, with credit_other last. The canvas starts on credit_ja.
            Texture2D[] credits = ByLanguage("credit", "other");
            Canvas credit = Canvas<CreditHooks>("CreditCanvas");
            Image(credit.transform, "Name", credits[0]);
            startGame.creditDetails = new CreditDetails { prefab = Engine.Prefab(credit), credit = credits };
            startGame.backTopDetails = BackTop();
            LoadingScene();
        }
    }
}
