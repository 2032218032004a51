// Stands in for the editor's scene and prefab files of the course scenes: 4 to 15 for one player
// and VR, and CourseA1 to CourseF2 for two players. One layout for all, with only the objects,
// names, tags, components and field values that the scripts look up, and blank named placeholder
// textures. Two lines run along +z, the course's two laps laid end to end on each, on ground that
// the game-over ray sees.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builds the race scenes in code. Register adds twelve one-player scenes and twelve two-player
    /// scenes, and all of them share the layout that Course makes. Course sets up, in order, the
    /// GameController, the loading screen, the PlayController and its components, the train
    /// prefabs, the race canvases, the track zones, the cameras and the scenery. TwoPlayerCourse
    /// then adds the two networked cars. Under a parent, Build.Obj reuses a child that already has
    /// the name, but at the scene's root it always makes a new object. All distances come from Lap
    /// and Line: the lines run at x = -Line and +Line, and the second lap starts at z = Lap.
    /// </summary>
    public static class CourseScenes
    {
        /// <summary>
        /// The length of a lap, and the layer of the ground.
        /// </summary>
        public const float Lap = 250;
        /// <summary>
        /// Course turns this layer into the game-over mask 1 &lt;&lt; 8 = 256, so the ground's
        /// layer and that mask must change together.
        /// </summary>
        public const int Ground = 8;
        /// <summary>
        /// Half the gap between the two lines: the left line is at x = -2 and the right at x = 2.
        /// Widths of 4 * Line = 8 therefore reach 2 units past each line.
        /// </summary>
        private const float Line = 2;

        public static void Register()
        {
            for (int course = 1; course <= 12; course++)
            {
                // Courses 1 to 12 become scenes 4 to 15, named Race1 to Race12.
                Engine.AddScene(course + 3, "Race" + course, Course);
                // The two-player scenes take indexes 16 to 27. The letter advances every two
                // courses and the digit alternates 1, 2: course 1 gives CourseA1, course 2
                // CourseA2, course 3 CourseB1 and course 12 CourseF2.
                Engine.AddScene(course + 15, "Course" + (char)('A' + (course - 1) / 2) + (2 - course % 2), TwoPlayerCourse);
            }
        }

        /// <summary>
        /// The same layout with the two networked cars in the scene: HostCar on the left line
        /// and ClientCar on the right.
        /// </summary>
        private static void TwoPlayerCourse()
        {
            // Course runs first, so the cars join the finished layout at the same x as the start
            // positions of their lines (-2 and 2).
            Course();
            Car("HostCar", -Line);
            Car("ClientCar", Line);
        }

        /// <summary>
        /// A networked car: its body and collider on the car object itself, locked until the
        /// countdown, with Power, the ray's start, an inactive audio listener, the rail camera and
        /// the engine sound.
        /// </summary>
        private static void Car(string name, float x)
        {
            // The Rigidbody goes on the car root itself, unlike the trains, where it sits on
            // Carobj1. Program.Push depends on this difference when it picks the object to shove
            // in multiplayer.
            GameObject car = Obj(name, null, new Vector3(x, 0, 0));
            Rigidbody body = Body(car, 100000, new Vector3(2, 2, 6));
            body.drag = 0.25f;
            body.isKinematic = true;
            GameObject power = Obj("Power", car.transform);
            power.AddComponent<Power>();
            // Power gets its own small body, held to the car's body by a fixed joint.
            Joint(power, body);
            // A bare marker 0.5 above the car's base, with no component.
            Obj("RaycashD51s", car.transform, new Vector3(0, 0.5f, 0));
            Obj("AudioListener", car.transform).SetActive(false);
            Cam("CameraRail", car.transform, false).transform.localPosition = new Vector3(0, 4, -10);
            GameObject sound = Obj("EngineSound", car.transform);
            sound.tag = "EngineSound";
            sound.AddComponent<AudioSource>();
        }

        private static void Course()
        {
            // The same GameController, loading screen and banner are made in every race scene.
            GameController(Config.sceneType.Game);
            LoadingScene();
            Obj("Ad").AddComponent<AdMob>().adUnitId = "race-banner";

            GameObject controller = Obj("PlayController");
            controller.tag = "PlayController";
            // All the race components sit on this one tagged object.
            controller.AddComponent<PlayControllOfAndroid>();
            TrainCarCreatingComp creating = controller.AddComponent<TrainCarCreatingComp>();
            CanvasSwitchingComp canvases = controller.AddComponent<CanvasSwitchingComp>();
            GameOverComp gameOver = controller.AddComponent<GameOverComp>();
            controller.AddComponent<GameGoalComp>();
            controller.AddComponent<TrainCarRunComp>();
            controller.AddComponent<ReStartComp>();

            // Both start positions are at z 0, one on each line. The left one is also the opening
            // camera's target.
            creating.StartPositionL = Obj("StartPositionL", null, new Vector3(-Line, 0, 0));
            creating.StartPositionR = Obj("StartPositionR", null, new Vector3(Line, 0, 0));
            // Three prefabs: the player's Car and Dl trains, both tagged Player, and the
            // computer's Car train, tagged PlayerCom, which switches Train to the computer setup.
            creating.PrefabTrainCar = Train("TrainCar", "Player", Config.trainType.Car);
            creating.PrefabTrainDl = Train("TrainDl", "Player", Config.trainType.Dl);
            creating.PrefabTrainCarCom = Train("TrainCarCom", "PlayerCom", Config.trainType.Car);

            // Only the ground's layer is in this mask: 1 << 8 = 256.
            gameOver.mask = 1 << Ground;
            gameOver.trainCrash = CrashTrain("TrainCarCrash");
            gameOver.trainDlCrash = CrashTrain("TrainDlCrash");
            // The crash camera starts inactive.
            gameOver.cameraCrash = Cam("CameraCrash", null, false).gameObject;
            gameOver.cameraCrash.AddComponent<TsuibiCamera>();

            Huds(canvases);
            Track();
            Cameras(creating.StartPositionL);
            Scenery();
        }

        /// <summary>
        /// Background cars driving beside the track and sent back to their point at its end, and
        /// the radar with the train's roll, heading and height.
        /// </summary>
        private static void Scenery()
        {
            // The NpcObj array is filled from index 1 up to Counts = 2, and Speeds follows the
            // same indexing.
            NpcMove npcs = Obj("NpcCars").AddComponent<NpcMove>();
            npcs.Counts = 2;
            npcs.Speeds = new float[] { 0, 5, 8 };
            npcs.NpcObj = new GameObject[3];
            for (int i = 1; i <= 2; i++)
            {
                // The cars are at x 12 and 16, to the right of the right line at x 2, 2 units up.
                npcs.NpcObj[i] = Obj("NpcCar" + i, npcs.transform, new Vector3(8 + 4 * i, 2, 0));
                npcs.NpcObj[i].tag = "Npc";
                Body(npcs.NpcObj[i], 1000, new Vector3(2, 2, 4)).isKinematic = true;
            }
            // This trigger sits at z 300, past the end of the first lap at 250. Its 12-unit width
            // around x 14 covers x 8 to 20, so both NPC cars pass through it. NpcStart, their
            // return point, has the same x and height at z 0.
            GameObject back = Obj("NpcPoint", null, new Vector3(14, 3, 300));
            BoxCollider gate = back.AddComponent<BoxCollider>();
            gate.isTrigger = true;
            gate.size = new Vector3(12, 12, 1);
            back.AddComponent<NpcPoint>().point = Obj("NpcStart", null, new Vector3(14, 3, 0));

            Canvas rader = Obj("RaderCanvas").AddComponent<Canvas>();
            ShowRader show = rader.gameObject.AddComponent<ShowRader>();
            // A fresh set num0 to num9, separate from the textures of the race canvases.
            show.num = Texs("num", 10);
            // Built with a RectTransform so they are UI objects. SetParent with false keeps their
            // local values under the radar canvas.
            show.RaderCar = new GameObject("RaderCar", typeof(RectTransform));
            show.RaderTarget2 = new GameObject("RaderTarget2", typeof(RectTransform));
            show.RaderCar.transform.SetParent(rader.transform, false);
            show.RaderTarget2.transform.SetParent(rader.transform, false);
            show.RaderHeight = Obj("RaderHeight", rader.transform);
            for (int i = 1; i <= 3; i++)
            {
                // Num1 to Num3 start with no texture, and the Minus sign starts hidden.
                Image(show.RaderHeight.transform, "Num" + i, null);
            }
            Image(show.RaderHeight.transform, "Minus", Tex("minus"), false);
        }

        /// <summary>
        /// A train as the scripts find its parts: the root tagged Player or PlayerCom, Carobj1 the
        /// body, Power joined to it, the antei part that presses it down, and the cameras, meter,
        /// VR rig and engine sound on it. The player's ComPower and the computer's Power are off.
        /// </summary>
        private static GameObject Train(string name, string tag, Config.trainType type)
        {
            // Any tag other than Player gives the computer's setup.
            bool player = tag == "Player";
            GameObject root = Obj(name);
            root.tag = tag;
            GameObject body = Obj("Carobj1", root.transform);
            body.tag = "Kikansya";
            // The same body as the networked cars: mass 100000, a 2 x 2 x 6 box, drag 0.25,
            // kinematic.
            Rigidbody bodyRb = Body(body, 100000, new Vector3(2, 2, 6));
            bodyRb.drag = 0.25f;
            bodyRb.isKinematic = true;
            body.AddComponent<ImpactTrain>();
            // Fifteen materials, body0 to body14. Only the Car type also gets a Carobj4 with roof0
            // to roof2.
            body.AddComponent<Renderer>().materials = Materials("body", 15);
            if (type == Config.trainType.Car)
            {
                Obj("Carobj4", body.transform).AddComponent<Renderer>().materials = Materials("roof", 3);
            }

            GameObject meter = Obj("Meter", body.transform);
            // Every train gets the speed digits. Only the player's meter also gets a canvas, the
            // six time images and the lap count.
            SujiApp speed = Digits(meter.transform, "SpeedArea");
            if (player)
            {
                meter.AddComponent<Canvas>();
                for (int i = 1; i <= 6; i++)
                {
                    Image(meter.transform, "TimeArea/Time" + i, null);
                }
                Image(meter.transform, "LapArea/LapCount", null);
            }

            GameObject power = Obj("Power", body.transform);
            power.tag = "POWER";
            // Both scripts are on Power, and exactly one is enabled: Power on a Player train,
            // ComPower on a PlayerCom train.
            power.AddComponent<Power>().enabled = player;
            ComPower com = power.AddComponent<ComPower>();
            com.MyObjects = body;
            // ComPower is handed the train's body and its speed digits object.
            com.SPObject = speed.gameObject;
            com.enabled = !player;
            Joint(power, bodyRb);

            GameObject antei = Obj("Antei", body.transform);
            antei.tag = "antei";
            // VarancePower is told the train's type, Car or Dl.
            antei.AddComponent<VarancePower>().trainId = type;
            Joint(antei, bodyRb);

            Obj("RaycashD51s", body.transform, new Vector3(0, 0.5f, 0));
            // All of the train's cameras start inactive, and the seat camera's Gyro starts
            // disabled as well.
            Cam("CameraRail", body.transform, false).transform.localPosition = new Vector3(0, 4, -10);
            Camera seat = Cam("CameraSeat", body.transform, false);
            seat.transform.localPosition = new Vector3(0, 2, 2);
            seat.gameObject.AddComponent<Gyro>().enabled = false;
            Cam("Vr", body.transform, false);
            GameObject sound = Obj("EngineSound", body.transform);
            sound.AddComponent<AudioSource>();
            // Among the trains, only the player's engine sound carries the EngineSound tag.
            if (player)
            {
                sound.tag = "EngineSound";
            }
            return Engine.Prefab(root);
        }

        private static Rigidbody Body(GameObject go, float mass, Vector3 size)
        {
            BoxCollider box = go.AddComponent<BoxCollider>();
            // Centring the box at half its height puts its bottom at the object's origin: a size
            // of (2, 2, 6) gives a centre y of 1 and a box from 0 to 2.
            box.center = new Vector3(0, size.y / 2, 0);
            box.size = size;
            Rigidbody rb = go.AddComponent<Rigidbody>();
            rb.mass = mass;
            return rb;
        }

        private static void Joint(GameObject go, Rigidbody to)
        {
            // A 1 x 1 x 1 box of mass 1, raised 0.5 so that it rests on its parent's origin. It is
            // set up before the FixedJoint ties it to the given body.
            Body(go, 1, new Vector3(1, 1, 1)).transform.localPosition = new Vector3(0, 0.5f, 0);
            go.AddComponent<FixedJoint>().connectedBody = to;
        }

        private static Material[] Materials(string prefix, int count)
        {
            var list = new Material[count];
            for (int i = 0; i < count; i++)
            {
                // Names run prefix0, prefix1 and so on, as Texs does for textures.
                list[i] = new Material { name = prefix + i };
            }
            return list;
        }

        /// <summary>
        /// Three digit images, ones to hundreds, drawn by a SujiApp.
        /// </summary>
        private static SujiApp Digits(Transform parent, string path)
        {
            GameObject area = Obj(path, parent);
            SujiApp suji = area.AddComponent<SujiApp>();
            // Each call makes its own num0 to num9 textures.
            Texture2D[] num = Texs("num", 10);
            suji.guiTime0 = num[0]; suji.guiTime1 = num[1]; suji.guiTime2 = num[2]; suji.guiTime3 = num[3]; suji.guiTime4 = num[4];
            suji.guiTime5 = num[5]; suji.guiTime6 = num[6]; suji.guiTime7 = num[7]; suji.guiTime8 = num[8]; suji.guiTime9 = num[9];
            // SUJI is filled from index 1: slot 1 holds the ones, slot 2 the tens and slot 3 the
            // hundreds, matching Counts = 3.
            suji.SUJI = new GameObject[4];
            suji.SUJI[1] = Image(area.transform, "1keta", null).gameObject;
            suji.SUJI[2] = Image(area.transform, "10keta", null).gameObject;
            suji.SUJI[3] = Image(area.transform, "100keta", null).gameObject;
            suji.Counts = 3;
            return suji;
        }

        private static GameObject CrashTrain(string name)
        {
            GameObject root = Obj(name);
            // A crash prefab is only a root and a Carobj1 with one material, crash0.
            Obj("Carobj1", root.transform).AddComponent<Renderer>().materials = Materials("crash", 1);
            return Engine.Prefab(root);
        }

        /// <summary>
        /// The canvases of the race: countdown, lap timer, the HUD, game over, retry and goal.
        /// </summary>
        private static void Huds(CanvasSwitchingComp canvases)
        {
            // One num array is shared by CanvasSwitchingComp, the lap timer and the goal canvas,
            // and numRed is shared with the lap timer.
            Texture2D[] num = Texs("num", 10);
            canvases.num = num;
            canvases.numRed = Texs("red", 3);
            canvases.numBlue = Texs("blue", 3);

            Canvas countDown = Canvas<StartCountDownHooks>("StartCountDownCanvas");
            // The order ja, zh, zh_TW, en, ko matches MenuScenes.Languages, and Wait first shows
            // wait_ja.
            Texture2D[] waits = Texs("wait_ja", "wait_zh", "wait_zh_TW", "wait_en", "wait_ko");
            Image(countDown.transform, "Wait", waits[0]);
            for (int i = 0; i <= 3; i++)
            {
                // CountNum0 shows "go" and CountNum1 to CountNum3 show count1 to count3. All four
                // start hidden.
                Image(countDown.transform, "CountNum" + i, Tex(i == 0 ? "go" : "count" + i), false);
            }
            canvases.startCountDownDetails = new StartCountDownDetails { prefab = Engine.Prefab(countDown), timesa = waits };

            Canvas lapTimer = Canvas<LapTimerHooks>("LapTimerCanvas");
            for (int i = 1; i <= 6; i++)
            {
                Image(lapTimer.transform, "TimeArea/Time" + i, null);
            }
            Digits(lapTimer.transform, "SpeedArea");
            canvases.lapTimerDetails = new LapTimerDetails { prefab = Engine.Prefab(lapTimer), num = num, numRed = canvases.numRed };

            Canvas hud = Canvas<PlayerHooks>("PlayerCanvas");
            Image(hud.transform, "Vr", Tex("vr_touch"), false);
            // Each control starts on the first texture of its two-texture set (accel0, brake0,
            // auto0).
            Image(hud.transform, "LeftControl", Tex("accel0"));
            Image(hud.transform, "RightControl", Tex("brake0"));
            Image(hud.transform, "RightArea/Auto", Tex("auto0"));
            foreach (string button in new[] { "RightArea/Camera", "RightArea/Exit", "RightArea/DisConnection", "LeftArea", "TopGraBg" })
            {
                // These are plain objects with no image. RightArea already exists because Auto was
                // made under it first, so Obj reuses it. Program.Buttons checks several of these
                // paths.
                Obj(button, hud.transform);
            }
            Image(hud.transform, "TopCenterArea/MeterGoal", Tex("meter_goal"));
            Texture2D blank = Tex("meter_blank");
            foreach (string color in new[] { "Red", "Blue" })
            {
                for (int lap = 0; lap < 2; lap++)
                {
                    for (int m = 1; m <= 10; m++)
                    {
                        // This makes 2 colours x 2 laps x 10 = 40 images, from
                        // TopCenterArea/MeterRed0/Meter1 to TopCenterArea/MeterBlue1/Meter10, all
                        // sharing one blank texture. The meter field holds meter_red and
                        // meter_blue.
                        Image(hud.transform, "TopCenterArea/Meter" + color + lap + "/Meter" + m, blank);
                    }
                }
            }
            Image(hud.transform, "LapArea/LapCount", null);
            canvases.playerDetails = new PlayerDetails
            {
                prefab = Engine.Prefab(hud),
                numLap = Texs("lap", 3),
                controlLeft = Texs("accel", 2),
                controlRight = Texs("brake", 2),
                auto = Texs("auto", 2),
                meter = Texs("meter_red", "meter_blue"),
                toumeiMat = new Material { name = "see-through" }
            };

            canvases.gameOverDetails = new GameOverDetails { prefab = Engine.Prefab(Canvas<GameOverHooks>("GameOverCanvas")) };
            canvases.retryDetails = new RetryDetails { prefab = Engine.Prefab(Canvas<RetryHooks>("RetryCanvas")) };

            Canvas goal = Canvas<GameGoalHooks>("GameGoalCanvas");
            Image(goal.transform, "CenterArea/Goal", Tex("goal"));
            Transform result = Obj("CenterArea/Result", goal.transform).transform;
            // Result starts inactive, and so do Win, Lose and Record under it. The six CourseTime
            // images are active, but stay unseen while Result is off.
            result.gameObject.SetActive(false);
            Image(result, "Win", Tex("win"), false);
            Image(result, "Lose", Tex("lose"), false);
            Image(result, "Record", Tex("record"), false);
            for (int i = 1; i <= 6; i++)
            {
                Image(result, "CourseTime/Time" + i, null);
            }
            canvases.gameGoalDetails = new GameGoalDetails { prefab = Engine.Prefab(goal), num = num };
        }

        /// <summary>
        /// A trigger box across both lines at z, with the script that it carries.
        /// </summary>
        private static T Zone<T>(Transform track, string name, float z) where T : Component
        {
            // The zone is made at the root and then moved under the track. At the root Obj always
            // makes a new object, so repeated names (SpeedBand1 twice a lap, RelayCamHantei three
            // times) and the second lap each get their own zone. Obj(name, track) would reuse the
            // first zone of that name instead. SetParent with false keeps (0, 1.5, z) as the local
            // position.
            GameObject go = Obj(name, null, new Vector3(0, 1.5f, z));
            go.transform.SetParent(track, false);
            BoxCollider box = go.AddComponent<BoxCollider>();
            box.isTrigger = true;
            // The box is 8 wide, covering both lines, and 3 high around y 1.5, so it spans y 0 to
            // 3 above the ground's top. It is 1 deep along z.
            box.size = new Vector3(4 * Line, 3, 1);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Both laps: ground under both lines, checkpoints 1-2-3, meter points 1 to 10, the speed
        /// zones (bands for ComPower, then a lock zone and its release) and the relay camera
        /// switches.
        /// </summary>
        private static void Track()
        {
            Transform track = Obj("Track").transform;
            // The ground is centred at z 250 and is 10000 long, reaching from z -4750 to 5250. It
            // is 1 thick around y -0.5, so its top is at y 0.
            GameObject ground = Obj("Ground", track, new Vector3(0, -0.5f, Lap));
            ground.layer = Ground;
            BoxCollider floor = ground.AddComponent<BoxCollider>();
            floor.size = new Vector3(4 * Line, 1, 40 * Lap);
            for (int lap = 0; lap < 2; lap++)
            {
                float start = lap * Lap;
                for (int id = 1; id <= 3; id++)
                {
                    // Checkpoints 1 and 2 sit at 30% and 60% of the lap (z 75 and 150), and
                    // checkpoint 3 at Lap - 2 = 248. On the second lap these become 325, 400 and
                    // 498.
                    Zone<LapHantei>(track, "LapHantei" + id, start + (id == 3 ? Lap - 2 : Lap * 0.3f * id)).checkPointId = id;
                }
                for (int id = 1; id <= 10; id++)
                {
                    // Each meter point sits at the middle of its tenth of the lap: id 1 at z 12.5,
                    // id 10 at 237.5.
                    Zone<MeterHantei>(track, "MeterHantei" + id, start + (id - 0.5f) * Lap / 10).meterPointId = id;
                }
                // Within each lap the speed zones fall at z +5, 125, 175, 200 and 225.
                Zone<SpeedHantei>(track, "SpeedBand1", start + 5).Modes = 1;
                Zone<SpeedHantei>(track, "SpeedBand7", start + Lap * 0.5f).Modes = 7;
                Zone<SpeedHantei>(track, "SpeedLock", start + Lap * 0.7f).Locks = 1;
                Zone<SpeedHantei>(track, "SpeedFree", start + Lap * 0.8f).Locks = 2;
                Zone<SpeedHantei>(track, "SpeedBand1", start + Lap * 0.9f).Modes = 1;
                for (int k = 1; k <= 3; k++)
                {
                    // Lap * k is a float before the division, so the switches land at 62.5, 125
                    // and 187.5 with no rounding.
                    Zone<RelayCamHantei>(track, "RelayCamHantei", start + Lap * k / 4);
                }
            }
        }

        /// <summary>
        /// The opening camera with its path, and the relay cameras along the track.
        /// </summary>
        private static void Cameras(GameObject lookAt)
        {
            Camera opening = Cam("CameraOpening", null, true);
            opening.tag = "CameraOpening";
            // The camera starts on its path's first point, OpeningPoint0.
            opening.transform.position = new Vector3(12, 8, -25);
            LookTargetMoveCamera path = opening.gameObject.AddComponent<LookTargetMoveCamera>();
            path.target = lookAt;
            path.camPos = new GameObject[4];
            Vector3[] points = { new Vector3(12, 8, -25), new Vector3(-10, 6, 15), new Vector3(10, 4, 30), new Vector3(0, 12, -30) };
            for (int i = 0; i < points.Length; i++)
            {
                path.camPos[i] = Obj("OpeningPoint" + i, null, points[i]);
            }

            GameObject relay = Obj("RelayCameraController");
            relay.tag = "RelayCameraController";
            RelayCamera cameras = relay.AddComponent<RelayCamera>();
            cameras.cam = new Camera[4];
            for (int i = 0; i < 4; i++)
            {
                cameras.cam[i] = Cam("RelayCam" + i, relay.transform, false);
                // Lap * i / 2 places the relay cameras at z 0, 125, 250 and 375, spread across
                // both laps.
                cameras.cam[i].transform.position = new Vector3(8, 10, Lap * i / 2);
                cameras.cam[i].gameObject.AddComponent<TsuibiTopCam>();
            }
        }
    }
}
