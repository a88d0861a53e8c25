/*
 * Builds the objects of each of the game's scenes in code and fills in the fields their scripts
 * read. Register hands each builder to Host under the scene name that loads use. Every builder
 * starts with Common, which empties the shared panels and labels lists and adds the camera and
 * service objects. Panel and Label then record what Program.Show prints. Drive moves a vehicle
 * toward a point in small steps, advancing Host after each one, for as long as its controller
 * allows.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the objects of the game's scenes in code, with the fields their scripts
/// use, and registers each scene by name.
/// </summary>
public static class Scenes
{
    /// <summary>The current scene's panels and texts, for printing what the screen shows.</summary>
    public static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// Holds only Text and TextMeshProUGUI components, because Program.Show casts every entry other
    /// than a Text to TextMeshProUGUI.
    /// </summary>
    public static readonly List<Component> labels = new List<Component>();

    /// <summary>
    /// Its ten entries give level selection its messages and the number of camera targets, and
    /// entry 0 is also mission one's only message.
    /// </summary>
    public static readonly string[] objectives =
    {
        "Park the dumper and the loader on their spots.", "Drive the roller over the patches.",
        "Lift the pallet with the forklift.", "Park the forklift on the final spot.",
        "Deliver three rods with the forklift.", "Dig the sand pile.", "Fill the truck with sand.",
        "Unload the container on the ship.", "Load five stones into the truck.", "Lift the beams with the crane."
    };

    /// <summary>
    /// These names must match the ones passed to Host.Load and the ones Program compares against,
    /// such as "GameOver" and "Level Selection".
    /// </summary>
    public static void Register()
    {
        Host.Register("Main Menu", MainMenu);
        Host.Register("Level Selection", LevelSelection);
        Host.Register("Level1", MissionOne);
        Host.Register("GameOver", GameOver);
    }

    /// <summary>
    /// Every object gets a RectTransform. With no parent it stays at the scene root, and the active
    /// flag is applied after parenting.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>A hidden panel whose first child is its visible root, as the punches expect.</summary>
    static GameObject Panel(string name)
    {
        // The panel itself starts inactive while its "<name> Root" child is active. Being in
        // panels, it is listed by Show once something activates it.
        GameObject panel = Obj(name, null, false);
        Obj(name + " Root", panel.transform);
        panels.Add(panel);
        return panel;
    }

    static T Label<T>(string name) where T : Component
    {
        // Each label sits on its own root object and is registered for printing.
        T label = Obj(name).AddComponent<T>();
        labels.Add(label);
        return label;
    }

    /// <summary>The main camera with its click sound, and the loading, ad and store objects.</summary>
    static void Common()
    {
        // Each builder runs on a fresh scene load, so emptying the lists keeps Show to the current
        // scene's objects rather than piling up entries from earlier scenes.
        panels.Clear();
        labels.Clear();
        GameObject cam = Obj("Main Camera");
        // The MainCamera tag lets a lookup of the main camera by tag find this object.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        GameObject services = Obj("Services");
        services.AddComponent<LoadingManager>();
        services.AddComponent<AdsLoader>();
        PurchasingScript purchasing = services.AddComponent<PurchasingScript>();
        // The two arrays are paired by index, and PurchasingScript walks cashProductIds.Length
        // entries of cashAmounts, so cashAmounts must be at least as long as cashProductIds.
        purchasing.cashProductIds = new[] { "cash_1000", "cash_5000" };
        purchasing.cashAmounts = new[] { 1000, 5000 };
        purchasing.unlockAllProductId = "unlock_all";
    }

    static void MainMenu()
    {
        Common();
        MainManager menu = Obj("Main Manager").AddComponent<MainManager>();
        menu.nativePlay = Panel("Play Panel");
        menu.totalCoin = Label<TextMeshProUGUI>("Coins");
        menu.settingPanel = Panel("Settings Panel");
        menu.privacyPolicyPanel = Panel("Privacy Policy Panel");
        menu.exitpanel = Panel("Exit Panel");
        menu.shopPanel = Panel("Shop Panel");
        menu.freeCashPanel = Panel("Free Cash Panel");
        menu.loading = Panel("Loading");
        menu.unlockedPanel = Panel("Unlocked Panel");
        GameObject[] slides = new GameObject[5];
        for (int i = 0; i < slides.Length; i++)
        {
            // The five names line up with the five slots, in the order the fields below take them.
            slides[i] = Obj(new[] { "Rate Us", "More Games", "Privacy", "Header", "Footer" }[i]);
            // The first three (Rate Us, More Games, Privacy) start at y -600, while Header and
            // Footer start at y +600.
            slides[i].transform.localPosition = new Vector3(0, i < 3 ? -600 : 600, 0);
        }
        menu.rateUs = slides[0];
        menu.moreGame = slides[1];
        menu.PrivacyBtn = slides[2];
        menu.header = slides[3];
        menu.footer = slides[4];
    }

    static void LevelSelection()
    {
        Common();
        CarChange select = Obj("Level Selection").AddComponent<CarChange>();
        select.objectiveText = Label<Text>("Objective");
        select.objectiveText.gameObject.AddComponent<Typing1>();
        select.missionNum = Label<Text>("Mission Number");
        select.number = Label<Text>("Number");
        select.earning = Label<TextMeshProUGUI>("Earning");
        // Shares the same array, so the level selection messages and mission one's message come
        // from one list.
        select.messages = objectives;
        select.rightButton = Obj("Right");
        select.rightButton.AddComponent<Button>();
        select.leftButton = Obj("Left");
        select.leftButton.AddComponent<Button>();
        select.unlockit = Obj("Unlock Notice");
        // Starts at x -2000; Program prints this x to follow the notice.
        select.unlockit.transform.localPosition = new Vector3(-2000, 0, 0);
        select.loading = Panel("Loading");
        select.nextbtn = Obj("Next");
        select.nextbtn.AddComponent<Button>();
        select.nextbtn.AddComponent<BubbleFast>();
        select.rateUs = Panel("Rate Us Panel");
        select.lockImage = Panel("Lock Image");
        select.freeCashPanel = Panel("Free Cash Panel");
        select.shopPanel = Panel("Shop Panel");
        select.cameraOffset = new Vector3(0, 2, 0);
        // One target per objective, each the child "Target i" of a root object "Vehicle i"; for
        // example, Target 3 sits under Vehicle 3.
        select.cameraTargets = new Transform[objectives.Length];
        for (int i = 0; i < objectives.Length; i++)
            select.cameraTargets[i] = Obj("Target " + (i + 1), Obj("Vehicle " + (i + 1)).transform).transform;
    }

    /// <summary>Mission one: two vehicles, each with its hidden parking spot, on flat ground.</summary>
    static void MissionOne()
    {
        Common();
        Obj("All Audio Sources").AddComponent<AudioSource>();
        Obj("RCC Camera").AddComponent<RCC_Camera>();
        GameObject ground = Obj("Ground");
        ground.AddComponent<Collider>();
        // The ground is centred half a unit below the origin and spans 200 by 200, under both
        // vehicles and both parking spots.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(200, 1, 200);

        SceneOneHoodShript hood = Obj("Hood").AddComponent<SceneOneHoodShript>();
        hood.pauseMenu = Panel("Pause Menu");
        hood.loading = Panel("Loading");
        hood.exitpanel = Panel("Exit Panel");
        hood.missionFailed = Obj("Mission Failed");
        hood.controls = Obj("Controls");
        hood.controls.AddComponent<CanvasGroup>();
        hood.objectiveText = Label<Text>("Objective");
        hood.objectiveText.gameObject.AddComponent<Typing>();
        // Only the first objective is passed, which matches this scene being level one.
        hood.message = new[] { objectives[0] };

        SceneOneManager mission = Obj("Scene One Manager").AddComponent<SceneOneManager>();
        mission.goodJob = Obj("Good Job");
        mission.missionComplete = Obj("Mission Complete");
        // The chained assignment puts both banners at x 2000; Program reads goodJob's x after each
        // parking.
        mission.goodJob.transform.localPosition = mission.missionComplete.transform.localPosition = new Vector3(2000, 0, 0);
        // The ring's object starts inactive with an empty fill.
        mission.parkingImage = Obj("Parking Ring", null, false).AddComponent<Image>();
        mission.parkingImage.fillAmount = 0;
        mission.vehicles = new GameObject[2];
        mission.endPoints = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // The vehicles start at (0, 1, 0) and (10, 1, 0), 10 units apart along x.
            GameObject vehicle = mission.vehicles[i] = Obj("Vehicle " + (i + 1));
            vehicle.transform.position = new Vector3(i * 10, 1, 0);
            vehicle.AddComponent<RCC_CarControllerV3>();
            vehicle.AddComponent<Rigidbody>();
            RCC_CameraConfig config = vehicle.AddComponent<RCC_CameraConfig>();
            // Vehicle 1 gets height 3 and distance 8, and vehicle 2 gets 4 and 9, so the two
            // camera setups differ.
            config.height = 3 + i;
            config.distance = 8 + i;
            Obj("Ray", vehicle.transform).AddComponent<SceneOneRayCastController>();

            // Each end point starts inactive, so its tagged Parking child and collider stay
            // inactive in the hierarchy until the end point is activated. The child is 4 by 4
            // wide, 20 units ahead of its vehicle.
            GameObject endPoint = mission.endPoints[i] = Obj("End Point " + (i + 1), null, false);
            endPoint.transform.position = new Vector3(i * 10, 0.1f, 20);
            GameObject spot = Obj("Parking", endPoint.transform);
            spot.tag = "Parking";
            spot.AddComponent<Collider>();
            spot.transform.localScale = new Vector3(4, 0.2f, 4);
        }
    }

    static void GameOver()
    {
        Common();
        GameOver over = Obj("Game Over").AddComponent<GameOver>();
        over.loading = Panel("Loading");
        over.level_Completed = Panel("Level Completed");
        over.level_Failed = Panel("Level Failed");
        over.next = Obj("Next");
        over.restart = Obj("Restart");
        over.menu = Obj("Menu");
        foreach (GameObject button in new[] { over.next, over.restart, over.menu })
        {
            button.AddComponent<Button>();
            // Every game over button carries the pulse component switched off.
            button.AddComponent<bubbleEffect>().enabled = false;
        }
        // The sound source sits on the Game Over object itself rather than on a separate child.
        over.source = over.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>Moves the vehicle toward the point as its physics would, while it may be driven.</summary>
    public static void Drive(GameObject vehicle, Vector3 point)
    {
        // The loop ends when control is lost or the vehicle is within 0.01 of the point. A vehicle
        // without control from the start does not move at all.
        while (vehicle.GetComponent<RCC_CarControllerV3>().canControl && Vector3.Distance(vehicle.transform.position, point) > 0.01f)
        {
            Vector3 way = point - vehicle.transform.position;
            // A step is at most 0.2 long, and the last one lands exactly on the point instead of
            // overshooting. For example, 20 units take about 100 steps.
            vehicle.transform.position += way.magnitude < 0.2f ? way : way.normalized * 0.2f;
            Host.Step();
        }
    }
}
