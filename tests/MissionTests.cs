/*
 * Builds small mission scenes from plain game objects and checks how the mission scripts react as
 * frames and seconds pass. Each test hands a setup lambda to Scene, then drives time with
 * Host.Step and Host.Wait and reads positions, active flags and PlayerPrefs. The helpers build the
 * pieces that repeat: tagged boxes that collide with detectors, the shared hood interface, and the
 * mission nine scene. Panels start parked at Off, and a test reads a later localPosition.x near 0
 * as the panel having been shown. Over checks the last stage of a run, the switch to the GameOver
 * scene with its result string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Frames
{
    /// <summary>
    /// Off-screen start for result panels, so a move to x ≈ 0 can be told apart from staying put
    /// within the 1-unit tolerance used below.
    /// </summary>
    static readonly Vector3 Off = new Vector3(2000, 0, 0);

    // A tagged 1-unit box at (x, y, 0); under a parent it starts hidden, as the missions' parkings do.
    static GameObject Box(string tag, float x, float y = 0, bool trigger = false, GameObject parent = null)
    {
        GameObject g = Scenes.Obj(tag, parent?.transform, parent == null);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<Collider>().isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// Wires a SceneOneHoodShript with every reference the mission scripts reach through it and
    /// returns it for tests that inspect its panels.
    /// </summary>
    static SceneOneHoodShript Hood()
    {
        Scenes.Obj("All Audio Sources");
        Scenes.Obj("Loading Manager").AddComponent<LoadingManager>();
        SceneOneHoodShript h = Scenes.Obj("Hood").AddComponent<SceneOneHoodShript>();
        // One inactive panel is shared by pause menu, loading and exit, because these tests only
        // need the references to be set.
        h.pauseMenu = h.loading = h.exitpanel = Scenes.Obj("Panel", null, false);
        (h.missionFailed = Scenes.Obj("Mission Failed")).transform.localPosition = Off;
        (h.controls = Scenes.Obj("Controls")).AddComponent<CanvasGroup>();
        (h.objectiveText = Scenes.Obj("Objective").AddComponent<Text>()).gameObject.AddComponent<Typing>();
        h.message = new[] { "Go" };
        return h;
    }

    /// <summary>
    /// Mission nine scene: the hood, a manager whose complete panel starts off-screen, and one
    /// floor at x = 50 with its trigger detector.
    /// </summary>
    static MissionNineManager Nine()
    {
        Hood();
        MissionNineManager m = Scenes.Obj("Manager").AddComponent<MissionNineManager>();
        (m.gameComplete = Scenes.Obj("Complete")).transform.localPosition = Off;
        // At x = 50 the floor sits away from the truck at x = 0, so stones dropped at 50 reach the
        // floor and stones dropped at 0 reach the truck.
        m.floors = new[] { Box("Floor", 50) };
        m.floors[0].AddComponent<MissionNineTriggerDetector>();
        return m;
    }

    /// <summary>
    /// Passes only once the run has ended: PlayerPrefs "GameOver" holds the given result and the
    /// active scene is GameOver.
    /// </summary>
    static void Over(string result)
    {
        Assert.Equal(result, PlayerPrefs.GetString("GameOver"));
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// On start the manager hands the car to the camera, takes TPSHeight from the car's config (4),
    /// enables control, unfreezes the rigidbody and shows the end point.
    /// </summary>
    [Fact]
    public void Job18_SceneTwoManager()
    {
        GameObject car = null, end = null, patches = null;
        Scene(() =>
        {
            Scenes.Obj("RCC Camera").AddComponent<RCC_Camera>();
            SceneTwoManager m = Scenes.Obj("Manager").AddComponent<SceneTwoManager>();
            m.vehicles = new[] { car = Scenes.Obj("Roller") };
            m.endPoints = new[] { end = Scenes.Obj("End Point", null, false) };
            m.pathces = patches = Scenes.Obj("Patches");
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            car.AddComponent<RCC_CameraConfig>().height = 4;
        });
        Assert.Same(car, RCC_Camera.instance.playerCar);
        Assert.Equal(4, RCC_Camera.instance.TPSHeight);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
        Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);
        Assert.True(end.activeSelf);
        // The patches tilt over time: about 45° after one second and 90° by 2.1 seconds.
        Host.Wait(1);
        Assert.Equal(45, patches.transform.localEulerAngles.x, 1f);
        Host.Wait(1.1f);
        Assert.Equal(90, patches.transform.localEulerAngles.x, 1f);
    }

    [Fact]
    public void Job19_SceneThreeManager()
    {
        SceneThreeManager m = null;
        GameObject top = null;
        FollowArrowScript arrow = null;
        Scene(() =>
        {
            m = Scenes.Obj("Manager").AddComponent<SceneThreeManager>();
            // Both parkings start hidden under their parent, so their active flag shows which one
            // the fork detector revealed.
            Box("Parking 1", 10, 0, false, m.parkings_Parent = Scenes.Obj("Parkings"));
            top = Box("Parking 2", 20, 0, false, m.parkings_Parent);
            (m.detector = Box("Detector", 0, 0, true)).AddComponent<MissionThreeForkDetector>();
            (arrow = Box("Arrow", 0, 5).AddComponent<FollowArrowScript>()).targets = new[] { m.detector.transform, top.transform };
        });
        // A fork box dropped on the detector stands in for the car reaching it.
        Box("Fork", 0);
        Host.Step();
        Assert.True(top.activeSelf);
        // Arrow at (0, 5) aiming at Parking 2 at (20, 0): forward ≈ (0.97, −0.24, 0), so x > 0.9
        // shows it moved on to its second target.
        Assert.True(arrow.transform.forward.x > 0.9f);
        Assert.False(m.detector.activeSelf);
    }

    [Fact]
    public void Job20_SceneFourManager()
    {
        SceneFourManager m = null;
        Rigidbody car = null;
        Scene(() =>
        {
            Hood();
            // Ground for the ray: the box spans y −0.5 to 0.5 under a ray placed at y = 1.
            Box("ParkingFinal", 0);
            m = Scenes.Obj("Manager").AddComponent<SceneFourManager>();
            (m.missionCompleted = Scenes.Obj("Complete")).transform.localPosition = Off;
            (m.parkingImage = Scenes.Obj("Ring", null, false).AddComponent<Image>()).fillAmount = 0;
            car = Scenes.Obj("Car").AddComponent<Rigidbody>();
            Scenes.Obj("Ray", car.transform).AddComponent<SceneFourRayCastController>().transform.position = Vector3.up;
        });
        Assert.True(m.parkingImage.gameObject.activeSelf);
        // The ring is shown and has begun filling after start; the car only becomes kinematic
        // between 18 and 20 further steps, where twenty steps of 0.05 would fill the ring.
        Assert.Equal(0.05f, m.parkingImage.fillAmount, 0.001f);
        Host.Step(18);
        Assert.False(car.isKinematic);
        Host.Step(2);
        Assert.True(car.isKinematic);
        Host.Wait(1);
        Assert.Equal(0, m.missionCompleted.transform.localPosition.x, 1f);
        Host.Wait(1.2f);
        Over("LevelCompleted");
    }

    [Fact]
    public void MissionFourFailsWithNoGroundWithinTwoUnits()
    {
        SceneOneHoodShript h = null;
        Scene(() =>
        {
            h = Hood();
            // The parking is three units below the ray, out of reach of the ground check, so the
            // mission fails: controls fade to alpha 0, the failed panel moves in, then GameOver
            // reads "Failed".
            Box("ParkingFinal", 0, -3);
            Scenes.Obj("Ray").AddComponent<SceneFourRayCastController>();
        });
        Assert.Equal(0, h.controls.GetComponent<CanvasGroup>().alpha);
        Host.Wait(1);
        Assert.Equal(0, h.missionFailed.transform.localPosition.x, 1f);
        Host.Wait(1.2f);
        Over("Failed");
    }

    [Fact]
    public void Job21_MissionFiveManager()
    {
        MissionFiveManager m = null;
        GameObject[] p = new GameObject[3];
        Scene(() =>
        {
            Hood();
            m = Scenes.Obj("Manager").AddComponent<MissionFiveManager>();
            m.parkings_Parent = Scenes.Obj("Parkings");
            // Three hidden parkings at x = 10, 20 and 30, each with a trigger detector.
            for (int i = 0; i < 3; i++) (p[i] = Box("Parking", 10 * i + 10, 0, true, m.parkings_Parent)).AddComponent<ParkingsTriggerDetector>();
            (m.goodJobImage = Scenes.Obj("Good Job")).transform.localPosition = -Off;
            (m.missionComplete = Scenes.Obj("Complete")).transform.localPosition = Off;
            (m.arrow = Scenes.Obj("Arrow", null, false)).transform.position = new Vector3(20, 5, 0);
            // Targets run from the farthest parking back to the nearest, matching the order the
            // forks reveal them.
            m.arrow.AddComponent<TargetFollow>().targets = new[] { p[2].transform, p[1].transform, p[0].transform };
            Box("Detector", 0, 0, true).AddComponent<MissionFiveForkDetector>();
        });
        // Each fork drop reveals the next parking and the arrow; a rod dropped on a shown parking
        // destroys it and hides the arrow.
        Box("Fork", 0);
        Host.Step();
        Assert.True(p[2].activeSelf && m.arrow.activeSelf && !p[1].activeSelf);
        // A rod at x = 30 lands on p[2].
        GameObject rod = Box("Rod", 30);
        Host.Step();
        Assert.True(p[2] == null);
        Assert.False(m.arrow.activeSelf);
        Host.Wait(1.2f);
        Assert.Equal(0, m.goodJobImage.transform.localPosition.x, 1f);
        Box("Fork", 0);
        Host.Step();
        Assert.True(p[1].activeSelf && m.arrow.activeSelf);
        // Arrow at (20, 5) over p[1] at (20, 0): forward y = −1, pointing straight down.
        Assert.Equal(-1, m.arrow.transform.forward.y, 0.01f);
        rod.transform.position = p[1].transform.position; // the first rod again: it counted once
        Host.Step();
        Assert.True(p[1] != null);
        Box("Rod", 20);
        Host.Step();
        Assert.True(p[1] == null);
        Box("Fork", 0);
        // Two parkings done and the third revealed, yet the complete panel stays off-screen until
        // a rod lands on p[0].
        Host.Wait(2.2f);
        Assert.Equal(Off, m.missionComplete.transform.localPosition);
        Assert.True(p[0].activeSelf);
        Box("Rod", 10);
        Host.Wait(1.2f);
        Assert.Equal(0, m.missionComplete.transform.localPosition.x, 1f);
        Host.Wait(1);
        Over("LevelCompleted");
    }

    /// <summary>
    /// The ray's floor detector is turned off and the car locked kinematic at once; with speed 30
    /// the body tilts until its x angle reads 310, the complete panel appears and the scene changes
    /// only after a further 0.3 s.
    /// </summary>
    [Fact]
    public void Job22_RayCastControllerM8()
    {
        MissionNineManager m = null;
        Rigidbody car = null;
        RayCastControllerM8 ray = null;
        Scene(() =>
        {
            m = Nine();
            Box("Parking", 0);
            car = Scenes.Obj("Car").AddComponent<Rigidbody>();
            (ray = Scenes.Obj("Ray", car.transform).AddComponent<RayCastControllerM8>()).transform.position = Vector3.up;
            // Ray was added first, so Body is child 1 of the car, the index read below.
            Scenes.Obj("Bed", Scenes.Obj("Body", car.transform).transform);
            (ray.missionComplete = Scenes.Obj("Complete")).transform.localPosition = Off;
            ray.speed = 30;
        });
        Assert.False(m.floors[0].GetComponent<MissionNineTriggerDetector>().enabled);
        Assert.True(car.isKinematic);
        Host.Wait(4.8f);
        // 310° in eulerAngles is a tilt of −50° about x.
        Assert.Equal(310, car.transform.GetChild(1).eulerAngles.x, 1f);
        Assert.Equal(0, ray.missionComplete.transform.localPosition.x, 1f);
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Host.Wait(0.3f);
        Over("LevelCompleted");
    }

    /// <summary>
    /// Stones dropped into the truck at x = 0: four leave the mission running, and the fifth hides
    /// the floor and shows the complete panel before GameOver reads "LevelCompleted".
    /// </summary>
    [Fact]
    public void Job23_MissionNineManager()
    {
        MissionNineManager m = null;
        Scene(() =>
        {
            m = Nine();
            Box("Truck", 0, 0, true).AddComponent<MissionNineStoneDetector>();
        });
        for (int i = 0; i < 4; i++) { Box("Stone", 0); Host.Step(); }
        Host.Wait(2.2f);
        Assert.Equal(Off, m.gameComplete.transform.localPosition);
        Box("Stone", 0);
        Host.Wait(1);
        Assert.False(m.floors[0].activeSelf);
        Assert.Equal(0, m.gameComplete.transform.localPosition.x, 1f);
        Host.Wait(1.2f);
        Over("LevelCompleted");
    }

    [Fact]
    public void FloorStonesFailOnTheFourthUnlessTheFloorsAreOff()
    {
        MissionNineManager m = null;
        Scene(() => m = Nine());
        // Three stones on the floor at x = 50 are tolerated; the fourth ends the run as "Failed".
        for (int i = 0; i < 3; i++) { Box("Stone", 50); Host.Step(); }
        Host.Wait(2.2f);
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Box("Stone", 50);
        Host.Wait(2.2f);
        Over("Failed");
        // A fresh scene with _MakeFloorDisable called first: the same four floor stones no longer
        // end the run.
        Scene(() => m = Nine());
        m._MakeFloorDisable();
        for (int i = 0; i < 4; i++) { Box("Stone", 50); Host.Step(); }
        Host.Wait(2.2f);
        Assert.Equal("Test", SceneManager.GetActiveScene().name);
    }
}
