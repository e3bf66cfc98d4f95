// The example host's scenes, laid out as the Unity editor would: named objects, their components, the
// scripts' public fields, and which objects start hidden.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] BuildOrder = { "MainMenu", "BusSelection", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Level5" };

    /// <summary>
    /// Engine.Load calls this after clearing the object list, so each object made here belongs to
    /// the new scene. Objects are listed in the order they are made, and that is the order in which
    /// their scripts get Awake, Start and Update.
    /// </summary>
    public static void Layout(string scene)
    {
        // Every scene gets these three first; the Loading image is made disabled while its object
        // stays active.
        Make<AudioSource>("ButtonClickSound");
        Make<GoogleMobileAdsDemoScript>("Interstitial");
        Make<Image>("Loading").enabled = false;
        switch (scene)
        {
            case "MainMenu":
                MainMenuScript menu = Make<MainMenuScript>("MainMenuScript");
                menu.MainMenu = Make("MainMenu");
                // Passing false makes the object start hidden, like an inactive object in the
                // editor.
                menu.ExitDialog = Make("ExitDialog", null, false);
                menu.RateDialog = Make("RateDialog", null, false);
                break;
            case "BusSelection":
                BusSelectionScript shop = Make<BusSelectionScript>("BusSelectionScript");
                shop.Buses = new GameObject[3];
                for (int i = 0; i < shop.Buses.Length; i++)
                {
                    shop.Buses[i] = Make<BusRotate>("Bus" + (i + 1), null, false).gameObject;
                }
                // BusPrice[i] lines up with Buses[i]: 0 for Bus1, 2000 for Bus2, 5000 for Bus3.
                shop.BusPrice = new[] { 0, 2000, 5000 };
                shop.LockedImage = Make("LockedImage", null, false);
                // As a child of LockedImage, the text is hidden whenever the image is, because
                // activeInHierarchy checks the parents.
                shop.BusPriceText = Make<Text>("BusPriceText", shop.LockedImage);
                shop.SelectButton = Make("SelectButton");
                shop.BuyButton = Make("BuyButton", null, false);
                shop.BuyDialog = Make("BuyDialog", null, false);
                shop.NotEnoughCashDialog = Make("NotEnoughCashDialog", null, false);
                shop.UserCashText = Make<Text>("UserCashText");
                shop.VideoButton = Make("VideoButton", null, false);
                break;
            case "LevelSelection":
                LevelSelectionScript levels = Make<LevelSelectionScript>("LevelSelectionScript");
                levels.LockParent = Make("Locks");
                for (int i = 1; i <= 5; i++)
                {
                    // Lock1 to Lock5 are added to Locks in order, so LockParent's GetChild(0) is
                    // Lock1.
                    Make("Lock" + i, levels.LockParent);
                }
                levels.ButtonTick = Make("ButtonTick", null, false);
                levels.SteeringTick = Make("SteeringTick", null, false);
                break;
            default:
                // Level1 to Level5, the remaining build-order names, share one layout.
                Level();
                break;
        }
    }

    /// <summary>The one layout that all five levels share.</summary>
    static void Level()
    {
        GameplayScript gameplay = Make<GameplayScript>("GameplayScript");
        gameplay.PauseDialog = Make("PauseDialog", null, false);
        gameplay.GameOverDialog = Make("GameOverDialog", null, false);
        gameplay.GameCompleteDialog = Make("GameCompleteDialog", null, false);
        // Starts marked as playing; the tests expect game over and completion to stop it.
        Make<AudioSource>("GPSound").isPlaying = true;
        Make<AudioSource>("GameCompleteSound");
        Make<AudioSource>("GameFailSound");

        ObjectiveDialogScript objective = Make<ObjectiveDialogScript>("ObjectiveDialogScript");
        objective.Buttons = new[] { Make("PauseButton"), Make("ZoomInButton"), Make("ZoomOutButton") };
        objective.JoyStick = Make("JoyStick");
        objective.ObjectiveDialog = Make("ObjectiveDialog");
        objective.MapCamera = Make("MapCamera");
        objective.PointerArrow = Make("PointerArrow");

        ControlShiftedScript shift = Make<ControlShiftedScript>("ControlShiftedScript");
        shift.JoyStick = objective.JoyStick;
        shift.BusControls = new[] { Make("ButtonsControls", null, false), Make("SteeringControls", null, false) };
        shift.ObjectiveDialog = Make("ShiftControlDialog", null, false);
        shift.ObjectiveText = Make<Text>("ShiftControlText", shift.ObjectiveDialog);
        shift.ExtraButton = new[] { Make("HornButton", null, false), Make("LightsButton", null, false) };
        Make<FuelManagerScript>("FuelManagerScript").FuelBar = Make("FuelBar");

        GameObject bus = Make<EVP.RigidbodyPause>("Bus").gameObject;
        // The bus starts paused, and the tests expect it to stay paused until the controls are
        // handed over.
        bus.GetComponent<EVP.RigidbodyPause>().pause = true;
        Make("CoM", bus);
        // The only object tagged Bus is BusCollider, two levels down: Bus, then BusBody, then
        // BusCollider. The tests trigger the zones with it.
        Make<Collider>("BusCollider", Make("BusBody", bus)).gameObject.tag = "Bus";
        GameObject player = Make<Collider>("Player").gameObject;
        player.tag = "Player";
        // With the map camera at height 200, these give the minimap test's expected (10, 200, 5)
        // and (90, 30, 0).
        player.transform.position = new Vector3(10, 0, 5);
        player.transform.eulerAngles = new Vector3(0, 30, 0);

        objective.MapCamera.transform.position = new Vector3(0, 200, 0);
        // The zoom test starts from this 100: one zoom-in gives 90.
        objective.MapCamera.AddComponent<Camera>().orthographicSize = 100;
        objective.MapCamera.AddComponent<MapCameraScript>().Target = player;
        Make<MapScript>("MapScript").MapCameras = objective.MapCamera;

        PassengerDropScript stop = Make<PassengerDropScript>("PassengerStop");
        // A bus that stops here is expected to take this x and z, 120 and 80, and yaw 90.
        stop.transform.position = new Vector3(120, 0, 80);
        stop.transform.eulerAngles = new Vector3(0, 90, 0);
        Make("PassengerMarker", stop.gameObject);
        stop.ParkingImage = Make<Image>("PassengerRing");
        stop.BusCamera = Make<EVP.VehicleCameraController>("BusCamera").gameObject;
        stop.ParkingCamera = Make("ParkingCamera", null, false);
        stop.Girl = Make<Animator>("Passenger", null, false).gameObject;

        BusParkingScript parking = Make<BusParkingScript>("ParkingPoint");
        parking.gameObject.AddComponent<MeshRenderer>();
        parking.ParkingImage = Make<Image>("ParkingRing");
        // The parking ring starts empty, while PassengerRing keeps the Image default of 1.
        parking.ParkingImage.fillAmount = 0;
        parking.BusCamera = stop.BusCamera;

        DriverParkingPointScript keyPoint = Make<DriverParkingPointScript>("KeyPoint");
        keyPoint.gameObject.AddComponent<MeshRenderer>();
        keyPoint.Driver = Make<Animator>("Driver").gameObject;
        keyPoint.FakeDriver = Make<Animator>("FakeDriver", null, false).gameObject;
        keyPoint.KeyHolderMan = Make<Animator>("KeyHolderMan").gameObject;
        keyPoint.MainCamera = Make("MainCamera");
        keyPoint.FinalCamera = Make("FinalCamera", null, false);

        ChatScript chat = Make<ChatScript>("ChatScript");
        // Each chat text sits under a bubble that starts hidden, so the text shows only when that
        // bubble is set active.
        chat.KeyHolderText = Make<Text>("KeyHolderText", Make("KeyHolderBubble", null, false));
        chat.DriverText = Make<Text>("DriverText", Make("DriverBubble", null, false));
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        // The order against parenting does not matter, because activeInHierarchy reads the
        // object's own flag and its parents' flags on every call.
        made.SetActive(active);
        return made;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        // AddComponent gives the component the object's name. It builds T with new, which is why T
        // needs a parameterless constructor.
        return Make(name, parent, active).AddComponent<T>();
    }
}
