// The start: does the engine's part. It registers the scene builders, loads scene 0, then reads
// commands from standard input, one a line, until `quit` or the end of input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using LostPolygon.AndroidBluetoothMultiplayer;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Drives the game from text. Main calls Start, then passes each line of standard input to
    /// Command and writes what it returns. Command splits the line into words and runs a tap, a
    /// wait, a tilt, a push, a peer connection or Screen. Each answer is either empty or ends in a
    /// newline. Tap calls a public method on a hooks component of a shown canvas by reflection, and
    /// Buttons and Shown keep hidden buttons from being pressed. Screen walks Engine.Objects to
    /// print the shown canvases, the active cameras and the banners.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Start();
            string line;
            // A null line means the input has ended. "quit" is compared after trimming, so spaces
            // around it are allowed.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.Write(Command(line));
            }
        }

        /// <summary>
        /// Registers the scenes once, loads scene 0 and runs its first frame.
        /// </summary>
        public static void Start()
        {
            // The flag lets Start run again without registering the scenes twice. Each call still
            // loads scene 0 and runs one frame.
            if (!_registered)
            {
                MenuScenes.Register();
                CourseScenes.Register();
                _registered = true;
            }
            Engine.Start(0);
            Engine.Frame();
        }

        private static bool _registered;

        /// <summary>
        /// Runs one command and returns what it prints.
        /// </summary>
        public static string Command(string line)
        {
            // Empty entries are dropped, so several spaces or tabs between words still work, and a
            // blank line returns an empty answer.
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            try
            {
                switch (words[0])
                {
                    // A command with the wrong number of words matches no case and falls through
                    // to "Unknown command". A bare "wait" is one example.
                    case "tap" when words.Length >= 2:
                        return Tap(words[1], words.Length > 2 ? words[2] : null);
                    case "wait" when words.Length == 2:
                        Engine.Run(Number(words[1]));
                        return "";
                    case "screen":
                        return Screen();
                    case "tilt" when words.Length == 4:
                        // The three numbers are Euler angles about x, y and z, in degrees.
                        Input.gyro.attitude = Quaternion.Euler(Number(words[1]), Number(words[2]), Number(words[3]));
                        return "";
                    case "push" when words.Length == 4:
                        return Push(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                    case "peer":
                        // Any words after "peer" are ignored.
                        return AndroidBluetoothMultiplayer.PeerConnects() ? "" : "Nothing is waiting for the other phone.\n";
                }
            }
            catch (FormatException)
            {
            }
            // This is also reached when Number or Tap's int.Parse throws a FormatException, as
            // with "wait soon" or "tap CourseHooks.SelectCourse two".
            return "Unknown command: " + line.Trim() + "\n";
        }

        private static float Number(string word)
        {
            // The invariant culture makes "0.5" parse with a point on any machine locale.
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A shove on this phone's train, as a change of velocity.
        /// </summary>
        private static string Push(Vector3 shove)
        {
            // In multiplayer, rail 1 gives HostCar and any other rail gives ClientCar. Their
            // Rigidbody is on the root, so the root is used. Otherwise the Player-tagged train's
            // Carobj1 is used, since that child holds the train's body.
            GameObject train = Config.gameId == Config.gameMode.Multi
                ? GameObject.Find(Config.railNumOfBluetooth == 1 ? "HostCar" : "ClientCar")
                : GameObject.FindWithTag("Player");
            Transform body = train == null ? null : Config.gameId == Config.gameMode.Multi ? train.transform : train.transform.FindChild("Carobj1");
            if (body == null)
            {
                return "No train to push.\n";
            }
            Rigidbody rb = body.GetComponent<Rigidbody>();
            // The shove adds to the current velocity: "push 0 0 10" adds 10 along +z, the
            // direction the track runs.
            rb.velocity = rb.velocity + shove;
            return "";
        }

        /// <summary>
        /// Presses a button: calls Hooks.Method on a canvas now shown, with the number if given.
        /// </summary>
        private static string Tap(string button, string number)
        {
            // The button must be exactly Hooks.Method. Any other shape skips every object and ends
            // in "No button".
            string[] parts = button.Split('.');
            foreach (GameObject go in Engine.Objects)
            {
                if (parts.Length != 2 || go.GetComponent<Canvas>() == null || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (MonoBehaviour hooks in go.GetComponents<MonoBehaviour>())
                {
                    // The type's short name must match exactly. The method must take no parameter
                    // when no number is given, and one parameter when one is.
                    MethodInfo method = hooks.GetType().Name == parts[0] ? hooks.GetType().GetMethod(parts[1]) : null;
                    if (method != null && method.GetParameters().Length == (number == null ? 0 : 1) && Shown(go.transform, button, number))
                    {
                        try
                        {
                            // The number is parsed before the call.
                            method.Invoke(hooks, number == null ? null : new object[] { int.Parse(number) });
                        }
                        catch (TargetInvocationException e)
                        {
                            // An exception thrown by the method goes to standard error, and the
                            // tap still counts as done.
                            Console.Error.WriteLine(e.InnerException);
                        }
                        Engine.FlushDestroys();
                        // The first matching component, in Engine.Objects order, is the only one
                        // called.
                        return "";
                    }
                }
            }
            return "No button " + button + (number == null ? "" : " " + number) + " is shown.\n";
        }

        /// <summary>
        /// The buttons that the scripts show and hide, by the object on their canvas.
        /// </summary>
        private static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
        {
            ["CourseHooks.SelectCourse"] = "CourseList/Course{0}",
            ["CourseHooks.SelectNextPage"] = "Right",
            ["CourseHooks.SelectBeforePage"] = "Left",
            ["PlayerHooks.Accelerator"] = "LeftControl",
            ["PlayerHooks.AcceleratorUp"] = "LeftControl",
            ["PlayerHooks.HitTheBrakes"] = "RightControl",
            ["PlayerHooks.HitTheBrakesUp"] = "RightControl",
            ["PlayerHooks.ChangeAutoMode"] = "RightArea/Auto",
            ["PlayerHooks.ChangeCamer"] = "RightArea/Camera",
            ["PlayerHooks.DisConnection"] = "RightArea/DisConnection",
            ["PlayerHooks.ShowRetryMenu"] = "RightArea/Exit",
            ["PlayerHooks.MoveMenu"] = "Vr",
        };

        private static bool Shown(Transform canvas, string button, string number)
        {
            if (!Buttons.TryGetValue(button, out string path))
            {
                // A method not listed in Buttons counts as shown whenever its canvas is.
                return true;
            }
            // The number fills {0}: "CourseHooks.SelectCourse 3" checks CourseList/Course3.
            Transform found = canvas.FindChild(string.Format(path, number));
            return found != null && found.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// What the phone shows: each active object of each shown canvas by its path, a RawImage's
        /// texture in brackets and a Text's text in quotes; then the cameras that are on, each with
        /// the angles it looks at, and the ad banners shown.
        /// </summary>
        public static string Screen()
        {
            var text = new StringBuilder();
            foreach (GameObject go in Engine.Objects)
            {
                // A canvas nested under another canvas is skipped here, so it is printed only
                // once, as part of the outer one.
                if (go.GetComponent<Canvas>() != null && go.activeInHierarchy && !UnderCanvas(go.transform.parent))
                {
                    Print(go.transform, Path(go.transform), text);
                }
            }
            text.Append("cameras:");
            foreach (GameObject go in Engine.Objects)
            {
                Camera camera = go.GetComponent<Camera>();
                if (camera != null && camera.enabled && go.activeInHierarchy)
                {
                    // All cameras go on the single "cameras:" line, each as its path followed by
                    // its Euler angles.
                    text.Append(' ').Append(Path(go.transform)).Append(' ').Append(go.transform.eulerAngles);
                }
            }
            text.Append('\n');
            foreach (string banner in GoogleMobileAds.Common.BannerClient.Showing)
            {
                text.Append("ad: ").Append(banner).Append('\n');
            }
            return text.ToString();
        }

        private static bool UnderCanvas(Transform t)
        {
            // Walks up through every ancestor. A null transform, above the root, ends the walk
            // with false.
            return t != null && (t.GetComponent<Canvas>() != null || UnderCanvas(t.parent));
        }

        private static string Path(Transform t)
        {
            // For example, PlayerCanvas/RightArea/Auto.
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        private static void Print(Transform t, string path, StringBuilder text)
        {
            text.Append(path);
            RawImage image = t.GetComponent<RawImage>();
            if (image != null && image.enabled)
            {
                // An image with no texture prints as "[]".
                text.Append(" [").Append(image.texture == null ? "" : image.texture.name).Append(']');
            }
            Text label = t.GetComponent<Text>();
            if (label != null && label.enabled)
            {
                text.Append(" \"").Append(label.text).Append('"');
            }
            text.Append('\n');
            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                // activeSelf is enough here, because printing only reaches a child whose ancestors
                // are all active.
                if (child.gameObject.activeSelf)
                {
                    Print(child, path + "/" + child.name, text);
                }
            }
        }
    }
}
