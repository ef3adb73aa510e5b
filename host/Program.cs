// The start: plays the engine's part. Builds the scenes as their scene files would hold them, loads
// "ChooseLevel", runs frames of 0.02 s and reads typed commands (../shared/DESIGN.md, "The start").
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Size given to each root canvas, both when a scene is built and when the screen command
    /// resizes it. Boot sets it to 1032 by 600, and ChooseLevel also uses the width to start its
    /// level panel off screen.
    /// </summary>
    static float screenWidth, screenHeight;

    /// <summary>
    /// Reads one command per line until standard input ends, when ReadLine gives null. The start
    /// scene has already run its first frame before the first command is read.
    /// </summary>
    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Boot()
    {
        // Reset destroys every object of an earlier run and clears coroutines and preferences, so
        // Boot can be called again to start over.
        SceneManager.Reset();
        screenWidth = 1032;
        screenHeight = 600;
        // Each builder runs only when its scene is loaded. The Loading scene is a single object
        // carrying the Loading script.
        SceneManager.scenes["ChooseLevel"] = BuildChooseLevel;
        SceneManager.scenes["Loading"] = () => Obj("Loading", null).AddComponent<Loading>();
        SceneManager.scenes["Level1"] = BuildLevel1;
        // The load happens at the end of the next frame, so it is Finish that actually builds
        // ChooseLevel.
        Application.LoadLevel("ChooseLevel");
        Finish();
    }

    // Finishes the frame; a scene loaded in it then runs its first frame, as before it is seen.
    static void Finish()
    {
        // Trace: if a command loads Level1, the first Frame ends in Load and loaded changes, so a
        // second Frame runs Start and Update of the new scene. The loop stops after a frame that
        // loads nothing, so a scene that loads another in its first frame is followed as well.
        string before;
        do
        {
            before = SceneManager.loaded;
            SceneManager.Frame();
        }
        while (SceneManager.loaded != before);
    }

    /// <summary>
    /// The first word picks the action. A missing argument or an unreadable number throws, and the
    /// catch turns it into a single error line, leaving the frame unfinished.
    /// </summary>
    public static void Command(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "":
                    return;
                case "click":
                    // The target is split at dots: the first part names the type and the second
                    // its method. A third word becomes the only argument, as an integer; for
                    // example "click X.Y 3" calls Y(3) on the first active X.
                    Click(w[1].Split('.'), w.Length > 2 ? new object[] { int.Parse(w[2]) } : null);
                    break;
                case "wait":
                    // The wait is counted in frames, not in scaled time: 1.5 s gives 75 frames,
                    // and 0.01 s gives 0.5, which rounds to 0, so no frame runs. It returns
                    // without Finish, so a scene loaded in its last frame gets its first frame
                    // only from a later command.
                    for (int i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / 0.02); i > 0; i--)
                    {
                        SceneManager.Frame();
                    }
                    return;
                case "drive":
                    // Sets the controller's speed field directly. The cars are built inactive, so
                    // Player finds one only after it has been activated.
                    Player().GetComponent<RCC_CarControllerV3>().speed = float.Parse(w[1], CultureInfo.InvariantCulture);
                    break;
                case "ground":
                    // "air" leaves every wheel without ground, so GetGroundHit reports no hit. Any
                    // other word is a tag, and the wheels then stand on the first active object
                    // carrying it. Only wheels on active child objects are reached.
                    Collider under = w[1] == "air" ? null : Tagged(w[1]).GetComponent<Collider>();
                    foreach (WheelCollider wheel in Player().transform.GetComponentsInChildren<WheelCollider>())
                    {
                        wheel.ground = under;
                    }
                    break;
                case "trigger":
                    // Calls OnTriggerEnter, with the tagged object's collider, on each script of
                    // the car that has that method.
                    Player().SendMessage("OnTriggerEnter", Tagged(w[1]).GetComponent<Collider>());
                    break;
                case "hit":
                    // The collision carries only the object that was hit.
                    Player().SendMessage("OnCollisionEnter", new Collision { gameObject = Tagged(w[1]) });
                    break;
                case "screen":
                    screenWidth = float.Parse(w[1], CultureInfo.InvariantCulture);
                    screenHeight = float.Parse(w[2], CultureInfo.InvariantCulture);
                    // Only canvases built by Panel without a parent are resized; nested panels
                    // keep their zero size. Root panels built later also take the new size.
                    foreach (GameObject o in SceneManager.objects.Where(o => o.transform.parent == null && o.GetComponent<Canvas>()))
                    {
                        ((RectTransform)o.transform).sizeDelta = new Vector2(screenWidth, screenHeight);
                    }
                    break;
                case "show":
                    Show();
                    return;
                default:
                    Console.WriteLine("unknown command " + w[0]);
                    return;
            }
            // A click, a contact or a change of speed happens within a frame, which then finishes.
            Finish();
        }
        catch (Exception e)
        {
            // Exceptions from game scripts arrive here with their own message, because Click and
            // MonoBehaviour.Call invoke with DoNotWrapExceptions.
            Console.WriteLine("error " + e.Message);
        }
    }

    static void Click(string[] target, object[] args)
    {
        // The type is looked up by its full name in the assembly that holds Program, so the name
        // must match exactly.
        Type type = typeof(Program).Assembly.GetType(target[0]);
        // Only behaviours count. FindObjectOfType gives the first matching component on an active
        // object, whether or not it is enabled, and null when there is none, which leads to the
        // "no active" line.
        Object script = type == null || !typeof(MonoBehaviour).IsAssignableFrom(type) ? null : Object.FindObjectOfType(type);
        // GetMethod with a name alone finds public methods only, and it throws when the name is
        // overloaded; Command reports that as an error.
        MethodInfo method = script == null ? null : type.GetMethod(target[1]);
        if (method == null)
        {
            Console.WriteLine("no active " + string.Join(".", target));
            return;
        }
        // Without a third word, args is null, which suits a method with no parameters. A method
        // that needs an argument then throws a parameter-count error.
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static GameObject Player()
    {
        // Only an active object tagged Player counts, and the first in creation order is taken.
        return GameObject.FindGameObjectWithTag("Player") ?? throw new Exception("no player car");
    }

    static GameObject Tagged(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag) ?? throw new Exception("nothing active tagged " + tag);
    }

    static void Show()
    {
        // Prints the scene name, then one line for each enabled UI behaviour on active objects,
        // then the player car and the preferences. No frame runs.
        Console.WriteLine("scene " + SceneManager.loaded);
        foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy))
        {
            string path = Path(o.transform);
            // Scripts and other behaviour types print nothing. An object with several matching
            // behaviours prints one line for each.
            foreach (Behaviour b in o.components.OfType<Behaviour>().Where(b => b.enabled))
            {
                string rect = Placement(o.transform as RectTransform);
                // Cameras and listeners are tested before Visible, so they print even under a
                // hidden canvas.
                if (b is Camera || b is AudioListener)
                {
                    Console.WriteLine((b is Camera ? "camera " : "listener ") + path);
                }
                else if (!Visible(o.transform))
                {
                    continue;
                }
                else if (b is Canvas)
                {
                    Console.WriteLine("canvas " + path);
                }
                else if (b is Text)
                {
                    Console.WriteLine("text " + path + ": " + ((Text)b).text);
                }
                else if (b is RawImage)
                {
                    RawImage image = (RawImage)b;
                    // A texture that is null or destroyed prints as "none".
                    Console.WriteLine("image " + path + ": " + (image.texture ? image.texture.name : "none") + rect);
                }
                else if (b is Image)
                {
                    // The fill prints with two decimals, so 0.5 becomes 0.50.
                    Console.WriteLine("bar " + path + ": " + ((Image)b).fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                }
                else if (b is Button)
                {
                    Console.WriteLine("button " + path + (((Button)b).interactable ? "" : " off") + rect);
                }
            }
        }
        // Without an active player car, the car and camera lines are skipped.
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        if (car)
        {
            RCC_CarControllerV3 c = car.GetComponent<RCC_CarControllerV3>();
            string[] modes = { "wheel", "buttons", "tilt" };
            // An input mode outside 0 to 2 makes the index throw, so Command prints an error after
            // the lines already written. The wheel brakes come from active wheels in child order,
            // joined by commas.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "car {0}: speed {1} steer {2} torque {3} maxspeed {4} brake {5} gear {6} engine {7} semiauto {8} input {9} wheelbrakes {10}",
                car.name, c.speed, c.steerAngle, c.engineTorque, c.maxspeed, c.brakeTorque, c.currentGear, c.engineRunning ? "on" : "off",
                c.semiAutomaticGear, modes[RCC_MobileButtons.controller], string.Join(",", car.transform.GetComponentsInChildren<WheelCollider>().Select(w => w.brakeTorque))));
            // Find with a single name takes the first active object of that name, root or child.
            // If there is none, the next line throws.
            GameObject cam = GameObject.Find("MainCamera");
            Vector3 d = cam.transform.position - car.transform.position;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera offset {0:0.0},{1:0.0},{2:0.0}", d.x, d.y, d.z));
        }
        // Preferences print as key=value pairs separated by spaces, in the dictionary's order.
        Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
    }

    static string Path(Transform t)
    {
        // Names are joined from the root down, for example HUD/optionlalert/Tilt.
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    // An object shows while every canvas above it, its own included, is enabled.
    static bool Visible(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled)
            {
                return false;
            }
        }
        return true;
    }

    // Size, pivot and offsets of a UI object, where they are set.
    static string Placement(RectTransform r)
    {
        if (r == null)
        {
            return "";
        }
        // Each part is added only when it differs from the default. A sizeDelta of 1032 by 600
        // with the default pivot and no offsets gives " size 1032x600"; an object with all
        // defaults gives an empty string.
        string s = "";
        if (r.sizeDelta.x != 0 || r.sizeDelta.y != 0)
        {
            s += string.Format(CultureInfo.InvariantCulture, " size {0:0.#}x{1:0.#}", r.sizeDelta.x, r.sizeDelta.y);
        }
        if (r.pivot.x != 0.5f || r.pivot.y != 0.5f)
        {
            s += string.Format(CultureInfo.InvariantCulture, " pivot {0},{1}", r.pivot.x, r.pivot.y);
        }
        if (r.offsetMin.x != 0 || r.offsetMin.y != 0 || r.offsetMax.x != 0 || r.offsetMax.y != 0)
        {
            s += string.Format(CultureInfo.InvariantCulture, " offset {0},{1} {2},{3}", r.offsetMin.x, r.offsetMin.y, r.offsetMax.x, r.offsetMax.y);
        }
        return s;
    }

    // Scene building: blank placeholders named after the fields they fill, wired as the inspector would.

    static GameObject Obj(string name, Transform parent, bool ui = false)
    {
        // A UI object gets a RectTransform so that Placement and the screen command can read its
        // size. Setting the parent also lists the object among the parent's children, which Path,
        // Show and the child searches rely on.
        GameObject o = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        o.transform.parent = parent;
        return o;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent, true).AddComponent<T>();
    }

    static RawImage Img(string name, Transform parent)
    {
        RawImage image = Add<RawImage>(name, parent);
        // The texture takes the object's name, which is what Show prints for the image.
        image.texture = new Texture { name = name };
        return image;
    }

    static Canvas Panel(string name, Transform parent)
    {
        // A root panel fills the screen at the current size. A nested one keeps size zero, so Show
        // prints no size for it.
        Canvas canvas = Add<Canvas>(name, parent);
        ((RectTransform)canvas.transform).sizeDelta = parent == null ? new Vector2(screenWidth, screenHeight) : new Vector2();
        return canvas;
    }

    static GameObject Surface(string name, string tag)
    {
        // Surfaces are root objects with a plain collider, found by tag through the ground,
        // trigger and hit commands.
        GameObject o = Obj(name, null);
        o.tag = tag;
        o.AddComponent<Collider>();
        return o;
    }

    static T[] Many<T>(int count, Func<int, T> make)
    {
        // make runs for 0 to count-1 in order, all at once. Objects therefore appear in that
        // order, and a lambda sees the caller's variables as they are at the call.
        return Enumerable.Range(0, count).Select(make).ToArray();
    }

    // Fills each empty texture, image, text, sound and animation field of a script.
    static void Wire(Component script, Transform parent)
    {
        // Only public fields that are still null are filled, static ones included, so fields set
        // by hand before Wire keep their objects. Arrays, transforms, buttons and fields of other
        // types stay null, and each object created is named after its field and placed under
        // parent.
        foreach (FieldInfo f in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(Texture))
            {
                // A texture field gets a bare texture, which is no scene object and never appears
                // in Show.
                f.SetValue(script, new Texture { name = f.Name });
            }
            else if (f.FieldType == typeof(RawImage))
            {
                f.SetValue(script, Img(f.Name, parent));
            }
            else if (f.FieldType == typeof(Text) || f.FieldType == typeof(AudioSource) || f.FieldType == typeof(Animation))
            {
                f.SetValue(script, Obj(f.Name, parent, true).AddComponent(f.FieldType));
            }
        }
    }

    static void Scale(Component button, RectTransform parent, float width, float height)
    {
        BTScale scale = button.gameObject.AddComponent<BTScale>();
        scale.parentsize = parent;
        scale.realwidth = width;
        scale.realheight = height;
    }

    static void BuildChooseLevel()
    {
        // The listener and the background-sound script sit on a root object of their own, and Wire
        // places BGSound's sound and other fields under it.
        GameObject sound = Obj("forSound", null);
        sound.AddComponent<AudioListener>();
        Wire(sound.AddComponent<BGSound>(), sound.transform);
        Obj("Add", null).AddComponent<GoogleMobileAdsDemoScript>();

        Canvas menu = Panel("Menu", null);
        RectTransform screen = (RectTransform)menu.transform;
        ChooseLevel choose = menu.gameObject.AddComponent<ChooseLevel>();
        RawImage panel = Img("PanelChooselevel", screen);
        // The level panel waits off screen to the right until the menu's animation brings it in.
        ((RectTransform)panel.transform).offsetMin = new Vector2(screenWidth, 0);
        ((RectTransform)panel.transform).offsetMax = new Vector2(screenWidth, 0);
        choose.PanelChooselevel = panel.transform;
        choose.PanelAnim = panel.gameObject.AddComponent<Animation>();
        choose.Left = Add<Button>("Left", panel.transform);
        choose.Right = Add<Button>("Right", panel.transform);
        // Each of the 25 levels gets one lock, one high-score text and one star group, placed
        // under its own Level1 to Level25 object.
        choose.locks = new RawImage[25];
        choose.HighScore = new Text[25];
        choose.StarsC = new Transform[25];
        for (int i = 0; i < 25; i++)
        {
            Transform level = Obj("Level" + (i + 1), panel.transform, true).transform;
            choose.locks[i] = Img("locks", level);
            choose.HighScore[i] = Add<Text>("HighScore", level);
            choose.StarsC[i] = Obj("StarsC", level, true).transform;
            // Many runs at once, so the captured loop variable i still holds this level's index.
            Many(3, j => Img("star" + j, choose.StarsC[i]));
        }
        choose.Play = Img("Play", screen);
        choose.MoreGames = Img("MoreGames", screen);
        // These animations are added by hand because Wire only fills empty fields and adds nothing
        // to objects already made.
        choose.Play.gameObject.AddComponent<Animation>();
        choose.MoreGames.gameObject.AddComponent<Animation>();
        // Wire runs after the fields set above, so it fills only what they left empty.
        Wire(choose, screen);
        Scale(choose.Play, screen, 300, 100);
        Scale(choose.MoreGames, screen, 300, 100);
        Scale(choose.Left, screen, 80, 80);
        Scale(choose.Right, screen, 80, 80);
    }

    static void BuildLevel1()
    {
        Obj("Add", null).AddComponent<GoogleMobileAdsDemoScript>();
        Obj("MobileButtons", null).AddComponent<RCC_MobileButtons>();
        // Each tag becomes one root surface with the same name.
        foreach (string tag in new[] { "Road", "Round", "Ground", "Stadium", "hit", "SideBar", "cone", "Bump", "HighSpeed", "Rt1", "Rt2",
            "Level1", "Level3", "Level9", "Level11", "Level13", "Level14", "Level141", "Level15", "Level151", "Level17", "Level21", "Level22" })
        {
            Surface(tag, tag);
        }
        Obj("zipcar", null);
        Obj("5", null);

        Canvas hud = Panel("HUD", null);
        Transform screen = hud.transform;
        // The main camera's object carries the level, play-area, game-over and follow-camera
        // scripts, so they start and update together once the scene loads.
        GameObject main = Obj("MainCamera", null);
        main.AddComponent<Camera>();
        Level level = main.AddComponent<Level>();
        PlayArea play = main.AddComponent<PlayArea>();
        GameOver over = main.AddComponent<GameOver>();
        CarCamera follow = main.AddComponent<CarCamera>();
        follow.height = 1.6f;
        follow.distance = 4;
        follow.speed = 0.1f;

        // The alerts are nested canvases, so while one is disabled Show hides everything under it.
        play.optionlalert = Panel("optionlalert", screen);
        play.levelfailedalert = Panel("levelfailedalert", screen);
        play.ratealert = Panel("ratealert", screen);
        over.levelcompleted = Panel("levelcompleted", screen);
        Transform options = play.optionlalert.transform;
        play.Tilt = Img("Tilt", options);
        play.Steering = Img("Steering", options);
        play.Buttons = Img("Buttons", options);
        play.SensivityR = Many(5, i => Img("SensivityR" + i, options));
        play.Point = Many(6, i => Img("Point" + i, screen));
        // GoTime and LevelChangeNo hold bare textures, not scene objects; LevelChangeNo is
        // numbered 1 to 25.
        play.GoTime = Many(3, i => new Texture { name = "GoTime" + i });
        play.LevelChangeNo = Many(25, i => new Texture { name = "LevelChangeNo" + (i + 1) });
        play.LevelNoLevelFailed = Img("LevelNoLevelFailed", play.levelfailedalert.transform);
        play.LevelNoLevelCompleted = Img("LevelNoLevelCompleted", over.levelcompleted.transform);
        play.Crash = Img("Crash", screen);
        play.Crash.gameObject.AddComponent<Animation>();
        over.stars = Many(3, i => Img("stars" + i, over.levelcompleted.transform));
        // Wire puts the game-over script's extra objects under its panel and the play script's
        // under the HUD.
        Wire(over, over.levelcompleted.transform);
        Wire(play, screen);
        level.checkPoints = Add<Text>("checkPoints", screen);
        // One park bar, under ParkPanel, is shared by the drivers of all four cars.
        Image bar = Add<Image>("ParkBar", Obj("ParkPanel", screen, true).transform);

        level.ParkPoints = Many(25, i => Surface("ParkPoint" + (i + 1), "Parking"));
        // Checkpoint groups of two to four points.
        level.Level1 = Many(25, i =>
        {
            Transform group = Obj("Points" + (i + 1), null).transform;
            // The count cycles: group 1 gets 2 points, group 2 gets 3, group 3 gets 4, and group 4
            // gets 2 again. Each point is built as a root surface and then moved under its group.
            Many(2 + i % 3, j => Surface("Particle", "Particle").transform.parent = group);
            return group;
        });

        // This is the Road surface built above, and every wheel starts standing on it.
        Collider road = GameObject.FindGameObjectWithTag("Road").GetComponent<Collider>();
        // Four cars, car1 to car4, are built, each inactive until something activates it.
        level.UserCar = Many(4, i => Car("car" + (i + 1), road, bar).transform);
        // Each car's first camera is its disabled child Camera, since the car object itself has
        // none.
        play.cameras = level.UserCar.Select(c => c.GetComponentsInChildren<Camera>()[0]).ToArray();
    }

    static GameObject Car(string name, Collider road, Image bar)
    {
        GameObject car = Obj(name, null);
        car.tag = "Player";
        // The car is made inactive before its scripts are added, so the tag searches skip it and
        // its scripts get Awake only when it is activated.
        car.SetActive(false);
        car.AddComponent<Rigidbody>();
        RCC_CarControllerV3 controller = car.AddComponent<RCC_CarControllerV3>();
        controller.engineTorque = 1800;
        controller.maxspeed = 90;
        controller.brakeTorque = 2000;
        CarDriver driver = car.AddComponent<CarDriver>();
        driver.xyz = new bool[16];
        driver.RCCV3 = controller;
        driver.ParkBar = bar;
        // The wheel order is front left, front right, rear left, rear right, matching the driver
        // fields set below.
        WheelCollider[] wheels = Many(4, i => Obj(new[] { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" }[i], car.transform).AddComponent<WheelCollider>());
        foreach (WheelCollider wheel in wheels)
        {
            wheel.ground = road;
        }
        driver.FrontLeftWheel = wheels[0];
        driver.FrontRightWheel = wheels[1];
        driver.RearLeftWheel = wheels[2];
        driver.RearRightWheel = wheels[3];
        // The car's own camera starts disabled, so Show lists it only once it is enabled.
        Obj("Camera", car.transform).AddComponent<Camera>().enabled = false;
        Obj("Spotlight", car.transform);
        return car;
    }
}
