// The Level1 scene: the gameplay objects, the 17 level objects that LevelsArchitecture sets up at
// run time, and the rigs, cameras and canvases that all levels share, set as the scene sets them.
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;
using static SceneKit;

static class Level1Scene
{
    /// <summary>
    /// Called by the engine's scene loader when Level1 loads. Objects made here with active false
    /// get no Awake or OnEnable until something activates them, because the loader only activates
    /// root objects that are still active after this returns.
    /// </summary>
    public static void Build()
    {
        var gamePlay = Obj("GamePlay");
        // Both handler scripts share the GamePlay object, and every level later receives that
        // object as GamePlayScript.
        var gp = gamePlay.Add<Gameplay_Script_Handler>();
        var timer = gamePlay.Add<TimeScript>();
        var sounds = gp.soundManagerGamePlayHandler = Obj("SoundManager").Add<soundManagerGamePlay>();
        sounds.GamePlayMusic = Sound("GamePlayMusic", sounds.gameObject);
        sounds.ButtonClickedSound = Sound("ButtonClick", sounds.gameObject);
        sounds.LevelFailSound = Sound("LevelFailSound", sounds.gameObject);
        sounds.LevelCompleteSound = Sound("LevelCompleteSound", sounds.gameObject);
        gp.HornSound = Sound("HornSound", gamePlay);

        var dayLight = gp.lts = Obj("DayLightSystem").Add<LevelTimer_System>();
        dayLight.directionalLight = Obj("DirectionalLight", dayLight.gameObject);
        dayLight.directionalLight.Add<Light>().intensity = 0.5f;
        dayLight.directionalLight.transform.eulerAngles = new Vector3(10, 0, 0);
        dayLight.directionalLight_Rotation_TimingLevel = 2;
        dayLight.dividingFactor = 0.2f;
        dayLight.factor_ForIntensity = 0.002f;
        gp.skyboxrotation = true;

        gp.main_camera = Obj("MainCamera");
        // Only the main camera starts active; the second and third are created inactive, though
        // each of the three gets its own AudioListener below.
        gp.second_camera = Obj("SecondCamera", null, false);
        gp.third_camera = Obj("ThirdCamera", null, false);
        foreach (var camera in new[] { gp.main_camera, gp.second_camera, gp.third_camera })
        {
            camera.Add<AudioListener>();
        }
        gp.totalCamerasUsed_MainCameras = 3;
        gp.camPos = Obj("camPos");
        gp.StartCamAnim = Obj("StartCamAnim", null, false);
        gp.carStartCam_2 = Obj("carStartCam_2", null, false);
        gp.carStartCam_7 = Obj("carStartCam_7", null, false);
        gp.LevelProps = new[] { Obj("LevelProps1"), Obj("LevelProps2"), Obj("LevelProps3") };
        gp.FreeModeObjective = Obj("FreeModeObjective");

        var canvas = Obj("Canvas");
        // The dialog starts inactive, so its Title, Panel, text and OK button are not active in
        // the hierarchy, though each is active itself. The host's Find cannot reach them until the
        // dialog is shown.
        var dialog = gp.objective_dailoug = Obj("ObjectiveDialog", canvas, false);
        Obj("Title", dialog);
        Obj("ObjectiveText", Obj("Panel", dialog)).Add<Text>();
        // Each button gets a delegate bound to this gp instance at build time, and the host's
        // click command invokes it directly.
        Button("OK", dialog, gp.Ok_dailoug_pressed);
        // The first three buttons are kept on gp and are also handed to every level as GpButtons,
        // together with the horn and the time bar.
        gp.gp_1 = Button("Pause", canvas, gp.pause_game_play);
        gp.gp_2 = Button("Reset", canvas, gp.ResetTruck);
        gp.gp_3 = Button("Camera", canvas, gp.change_camera_prespective);
        var horn = Button("Horn", canvas, gp.HornSoundClicked);
        var timeBar = Obj("TimeBar", canvas);
        // TimerText sits under TimeBar, and the timer starts with both Stop and mm_ss set.
        timer.TimerText = Obj("TimerText", timeBar).Add<Text>();
        timer.mm_ss = true;
        timer.Stop = true;
        gp.pause_dailoug = Obj("PauseDialog", canvas, false);
        Button("Resume", gp.pause_dailoug, gp.resume_game_play);
        // Restart and Home exist under several panels. The host's Find returns the first active
        // match in creation order, so it picks the button of whichever panel is shown, and a path
        // such as Canvas/PauseDialog/Home names one exactly.
        Button("Restart", gp.pause_dailoug, gp.restart_game_play);
        Button("Home", gp.pause_dailoug, gp.home);
        gp.level_fail = Obj("LevelFailPanel", canvas, false);
        Button("Restart", gp.level_fail, gp.restart_game_play);
        Button("Home", gp.level_fail, gp.home);
        gp.level_complete = Obj("LevelCompletePanel", canvas, false);
        Button("Next", gp.level_complete, gp.next_button_pressed);
        Button("Home", gp.level_complete, gp.home);
        var parkingBar = Obj("ParkingBar", canvas, false);
        // One ParkingBar and its InnerParking image are shared by all 34 Parking components made
        // in the level loop.
        var innerParking = Obj("InnerParking", parkingBar).Add<Image>();
        var rccCanvas = Obj("RccCanvas", canvas, false);
        var bikeCanvas = Obj("BikeCanvas", canvas, false);
        var heliControls = Obj("HeliControls", canvas, false);
        var fade = Obj("FadeToBlack", canvas, false);
        fade.Add<Animator>();

        var policeman = Obj("Policeman", null, false);
        policeman.Add<vThirdPersonController>();
        policeman.Add<Collider>();
        var policemanCamera = Obj("ThirdPersonCamera", null, false);
        var policemanControls = Obj("ThirdPersonControls", canvas, false);
        var truck = gp.Truck = Vehicle("Truck", true);
        // Vehicle has already added the Rigidbody, so this lookup finds it; the police car's
        // Rigidbody stays non-kinematic.
        truck.GetComponent<Rigidbody>().isKinematic = true;
        var car = Vehicle("PoliceCar", false);
        var bike = Obj("Bike", null, false, "Player");
        bike.Add<BoxCollider>();
        var airplane = Obj("Airplane", null, false, "Player");
        airplane.Add<BoxCollider>();
        var airplaneCamera = Obj("AirplaneCamera", null, false);
        var airplaneControls = Obj("AirplaneControls", canvas, false);
        var dummyTruck = Obj("DummyTruck", null, false);
        var dummyHeli = Obj("DummyHeli", null, false);
        // This is the only object here tagged MainCamera; the object named MainCamera above keeps
        // the default Untagged tag.
        var rcMainCam = Obj("RcMainCam", null, true, "MainCamera");
        rcMainCam.Add<RCC_Camera>();
        var arrow = Obj("Arrow");
        arrow.Add<Arrowm>();
        arrow.transform.position = new Vector3(0, 5, 0);
        var heliArrow = Obj("HeliArrow");
        heliArrow.Add<LookAtTargetController>();
        var endCamera = Obj("EndCamera", null, false);
        var endCameraCarTrailer = Obj("EndCameraCarTrailer", null, false);
        var endCameraCar = Obj("EndCameraCar", null, false);
        // SnowFalling sets Snow's active state from isSnow on every Update, so Snow stays hidden
        // until isSnow becomes true.
        var snowFall = Obj("SnowFall").Add<SnowFalling>();
        snowFall.snow = Obj("Snow", snowFall.gameObject, false);
        var snowTrigger = Obj("SnowTrigger");
        snowTrigger.Add<Snowfalltriger>().SnowFallinghandler = snowFall;
        snowTrigger.Add<BoxCollider>();
        // The host's enter command moves a mover from where it stands to (0, 0, 400) over 25
        // frames, and only then do the trigger's scripts get OnTriggerEnter.
        snowTrigger.transform.position = new Vector3(0, 0, 400);

        // The array has eighteen slots so that Level n sits at index n; index 0 stays null.
        gp.totalLevels = new GameObject[18];
        for (int n = 1; n <= 17; n++)
        {
            var level = gp.totalLevels[n] = Obj("Level" + n, null, false);
            var la = level.Add<LevelsArchitecture>();
            // Level 1 gets 70 and level 17 gets 230.
            la.timerval = 60 + 10 * n;
            la.middleparking = "Well parked! Now drive on to the next spot.";
            la.GamePlayScript = gamePlay;
            la.GpButtons = new[] { gp.gp_1, gp.gp_2, gp.gp_3, horn, timeBar };
            la.TimeBar = timeBar;
            la.CameraButton = gp.gp_3;
            la.thirdPersonPlayer_policeman = policeman;
            la.thirdPersonPlayer_camera = policemanCamera;
            la.thirdPersonPlayer_controls = policemanControls;
            la.Airplane = airplane;
            la.Airplane_camera = airplaneCamera;
            la.Airplane_control = airplaneControls;
            la.Truck = truck;
            la.car = car;
            la.Bike = bike;
            la.DummyTruck = dummyTruck;
            la.DummyHeli = dummyHeli;
            la.RcMainCam = rcMainCam;
            la.Rcc_canvas = rccCanvas;
            la.Bike_Canvas_level8 = bikeCanvas;
            la.Helicontrols = heliControls;
            la.HeliArrow = heliArrow;
            la.fadeToBlack = fade;
            la.arrow = arrow;
            la.endCameraAnim = endCamera;
            la.endCameraCarTrailerAnim = endCameraCarTrailer;
            la.endCameraCarAnim = endCameraCar;

            Obj("AirplaneSpawn", level).transform.position = new Vector3(0, 80, 0);
            Obj("PlayerSpawn", level).transform.position = new Vector3(-5, 0, 0);
            la.ParkingObjects = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                var spot = la.ParkingObjects[i] = Obj("Parking" + (i + 1), level, false);
                var parking = spot.Add<Parking>();
                // Only the second spot of each level is marked last.
                parking.last = i == 1;
                parking.ParkingBar = parkingBar;
                parking.InnerParking = innerParking;
                spot.Add<BoxCollider>();
                // Spot 1 lands at (100, 0, 100) and spot 2 at (150, 0, 200), the same in every
                // level.
                spot.transform.position = new Vector3(100 + 50 * i, 0, 100 * (i + 1));
            }
            la.truckspawn = Obj("TruckSpawn", level).transform;
            // Only levels 5 and 9 get HeliData; the other levels leave that field unset.
            if (n == 5 || n == 9)
            {
                la.HeliData = Obj("HeliData", level);
                var helicopter = Obj("Helicopter", la.HeliData);
                helicopter.Add<HelicopterController>();
                Obj("HeliCamera", helicopter, false);
            }
        }
    }

    /// <summary>
    /// Builds an inactive, Player-tagged vehicle with a Rigidbody, car controller, collider, four
    /// wheels and a Door child. Only the truck also gets the Body with side-bar materials.
    /// </summary>
    static GameObject Vehicle(string name, bool sideBar)
    {
        var vehicle = Obj(name, null, false, "Player");
        vehicle.Add<Rigidbody>();
        vehicle.Add<RCC_CarControllerV3>();
        vehicle.Add<BoxCollider>();
        if (sideBar)
        {
            var body = Obj("Body", vehicle);
            // The Renderer setter stores a copy of the array, so the five slots, the last one
            // named SideBar, are fixed here. SideBarColorChange gets its own set of three colour
            // materials.
            body.Add<Renderer>().materials = new[] { new Material("Chassis"), new Material("Glass"), new Material("Tyres"), new Material("Lights"), new Material("SideBar") };
            body.Add<SideBarColorChange>().colors = new[] { new Material("SideBarBlue"), new Material("SideBarRed"), new Material("SideBarGreen") };
        }
        for (int i = 1; i <= 4; i++)
        {
            var wheel = Obj("Wheel" + i, vehicle);
            // TireRotation holds the wheel's own WheelCollider. While the host's enter command
            // moves a mover, it finds the WheelColliders under that mover's root and sets their
            // rpm to 300, then back to 0.
            wheel.Add<TireRotation>().Wheel = wheel.Add<WheelCollider>();
        }
        var door = Obj("Door", vehicle);
        door.Add<PlayerEntering_Car>().enableCarControls = true;
        door.Add<BoxCollider>();
        return vehicle;
    }
}
