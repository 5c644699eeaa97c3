/*
 * Holds the one long-lived game object that owns the player profile and the current world, and
 * exposes them through static properties so other code needs no reference to it. The first static
 * access creates a GameObject carrying this component. Its Awake then prepares every world's
 * lookups, creates the player and loads the saved game, so Player is ready from that first access
 * on. SetWorld switches WorldData and PlayerWorldData together, while Car and Road are found in
 * the scene on demand. The game is saved when the app loses focus or pauses, or when Save is
 * called.
 */
using UnityEngine;

public sealed class Game : MonoBehaviour
{
    //-------------------------------------------------------------------------

    private static Game instance;

    //-------------------------------------------------------------------------

    private static Game Instance
    {
        get
        {
            if (instance == null)
            {
                // AddComponent runs Awake at once on the new active object, so the instance
                // returned here has already loaded the player.
                instance = (new GameObject("Game")).AddComponent<Game>();
            }
            return instance;
        }
    }

    //-------------------------------------------------------------------------

    private Player player;
    private WorldData worldData;
    private PlayerWorldData playerWorldData;
    private Car car;
    private Road road;

    //--------------------------------------------------------------------------

    public static Player Player { get { return Game.Instance.player; } }
    public static WorldData WorldData { get { return Game.Instance.worldData; } set { Game.Instance.worldData = value; } }
    public static PlayerWorldData PlayerWorldData { get { return Game.Instance.playerWorldData; } set { Game.Instance.playerWorldData = value; } }

    /// <summary>
    /// Looked up by root path on first use, and again whenever the cached reference reads as null,
    /// such as after the scene object is destroyed.
    /// </summary>
    public static Car Car { get { if (Game.Instance.car == null) { Game.Instance.car = GameObject.Find("/Car").GetComponent<Car>(); } return Game.Instance.car; } }
    public static Road Road { get { if (Game.Instance.road == null) { Game.Instance.road = GameObject.Find("/Road").GetComponent<Road>(); } return Game.Instance.road; } }
    /// <summary>
    /// Adds one to Road.Level, so a Level of 0 reads as 1.
    /// </summary>
    public static int RoadLevel { get { return Road.Level + 1; } }
    public static int RoadsCount { get { return WorldData.Roads.Count; } }


    //--------------------------------------------------------------------------

    public static void SetWorld(WorldType type)
    {
        Game.WorldData = Parameters.GetWorld(type);
        // Both lookups use the same type, so the shared world settings and the player's own
        // progress in that world always switch as a pair.
        Game.PlayerWorldData = Game.Player.GetWorld(type);
    }

    //--------------------------------------------------------------------------

    private void Awake()
    {
        DontDestroyOnLoad(this);
        DG.Tweening.DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);

        foreach (WorldData world in Parameters.Worlds)
        {
            world.Prepare();
        }

        player = new Player();
        player.LoadGame();
    }

    private void Update()
    {
        // Unscaled time keeps this counter running while Time.timeScale is lowered or zero.
        Game.Player.AdsTime += Time.unscaledDeltaTime;
    }

    private void Start()
    {
        PaymentManager.Init();
        SocialManager.Init();
        NativeManager.Init();

        ChartboostManager.Init();
    }

    private void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            SaveGame();
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveGame();
        }
    }

    //--------------------------------------------------------------------------

    public static void Save()
    {
        Instance.SaveGame();
    }

    //--------------------------------------------------------------------------

    private void SaveGame()
    {
        Game.Player.SaveGame();
    }


    //--------------------------------------------------------------------------

    public static void ResetSpline()
    {
        foreach (WorldData world in Parameters.Worlds)
        {
            foreach (BezierSpline spline in world.Splines)
            {
                spline.Clear();
            }
        }

        foreach (BezierSpline spline in Parameters.Main.SplinesDefault)
        {
            spline.Clear();
        }
    }
}
