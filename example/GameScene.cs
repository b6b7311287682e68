/*
 * Build makes a root object, hangs every part under it through Child, and then fills in the
 * references that components would otherwise get from the inspector: the troop for GameManager,
 * three scouts for the troop, the popup's widgets, the ranks, and the tutorial with its jump
 * trigger. AddScout makes each scout's body with its box, footstep source, running model and
 * base-position child. Child parents each new object and places it relative to its parent. The
 * Prefabs branch and the badge popup stay off even after the root goes live.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's scene in code with the real components, as the engine would load it: every object under
/// one root that is switched on last, so that the fields are set before Awake. Art is blank placeholders.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        GameObject scene = new GameObject("Scene");
        scene.SetActive(false);

        GameObject ground = Child("Ground", scene);
        ground.layer = 31;
        BoxCollider groundBox = ground.AddComponent<BoxCollider>();
        // With a height of 1 and a centre 0.5 down, the box spans y from -1 to 0, so its top is
        // the floor at y 0; it also reaches 5000 either way along x.
        groundBox.center = new Vector3(0, -0.5f, 0);
        groundBox.size = new Vector3(10000, 1, 10);
        // Camera.main finds this camera, 10 back along z, and TouchManager casts each tap's ray
        // from it.
        Child("Camera", scene, new Vector3(0, 0, -10)).AddComponent<Camera>();

        GameObject prefabs = Child("Prefabs", scene);
        // This stays off after the root is switched on, so LostLog and LevelPiece remain inactive
        // templates; ProceduralDatabaseManager.GetOtherObject switches on each copy it returns.
        prefabs.SetActive(false);
        GameObject lostLog = Child("LostLog", prefabs);
        GameObject levelPiece = Child("LevelPiece", prefabs);

        Troop troop = Child("Troop", scene).AddComponent<Troop>();
        GameManager gameManager = Child("GameManager", scene).AddComponent<GameManager>();
        gameManager.troop = troop;
        // Orders must run 0, 1, 2 with no gap, because Troop.Switch uses them as array indexes and
        // order 0 is the lead: here the Axe scout at x 0, with Rope at -1.5 and Sling at -3.
        troop.scouts.Add(AddScout<Axe>(troop, 0, "Axe", lostLog));
        troop.scouts.Add(AddScout<Rope>(troop, 1, "Rope", lostLog));
        troop.scouts.Add(AddScout<SlingShot>(troop, 2, "Sling", lostLog));

        Child("TouchManager", scene).AddComponent<TouchManager>();
        GameObject audio = Child("AudioManager", scene);
        audio.AddComponent<AudioManager>();
        Child("TutorialAudioPlayer", audio).AddComponent<AudioSource>().clip = new AudioClip();
        Child("Soundtrack", audio).AddComponent<AudioSource>().volume = 0.9f;

        GameObject managers = Child("Managers", scene);
        managers.AddComponent<BadgeManager>();
        managers.AddComponent<StatisticsManager>();
        managers.AddComponent<PlayerWallet>();
        managers.AddComponent<Shop>();
        managers.AddComponent<ProceduralDatabaseManager>();
        // PowerUpsManager.UnlockPowerUp finds a power-up by list index, so the one with Id 0 must
        // sit at index 0.
        managers.AddComponent<PowerUpsManager>().PowerUps.Add(new PowerUp { Id = 0 });

        GameObject gui = Child("GuiManager", scene);
        GuiManager guiManager = gui.AddComponent<GuiManager>();
        guiManager.CampMenu = Child("CampMenu", gui).AddComponent<CampMenu>();
        GameObject popup = Child("BadgeInfoPopup", gui);
        // It is switched off before its parts are added, so the popup and its four children start
        // hidden.
        popup.SetActive(false);
        BadgeInfoPopup badgePopup = popup.AddComponent<BadgeInfoPopup>();
        badgePopup.Icon = Child("Icon", popup).AddComponent<UISprite>();
        badgePopup.Overlay = Child("Overlay", popup).AddComponent<UISprite>();
        badgePopup.Title = Child("Title", popup).AddComponent<UILabel>();
        badgePopup.Description = Child("Description", popup).AddComponent<UILabel>();
        guiManager.BadgePopup = badgePopup;
        BadgeButton badgeButton = Child("BadgeButton", gui).AddComponent<BadgeButton>();
        badgeButton.BadgePopup = badgePopup;
        // The wallet's fields are never set here and start at 0, so Shop.Purchase of this badge,
        // priced 100 marshmallows and 10 logs, returns without change until the wallet holds both.
        badgeButton.Badge = new Badge { badgeId = 1, title = "Runner", description = "Run 1000 metres", spriteName = "badge_runner", statistic = Statistic.Distance, requiredStat = 1000, priceMarshmallows = 100, priceLogs = 10 };

        RankManager rankManager = Child("RankManager", scene).AddComponent<RankManager>();
        rankManager.editorRanks = new List<RankManager.EditorRanks>
        {
            new RankManager.EditorRanks { title = "Rank 1: Scout", rankId = 1, scoreMultiplier = 1, badgesToCompleteIds = new List<int> { 1 } },
            new RankManager.EditorRanks { title = "Rank 2: Ranger", rankId = 2, rewardMarshmallows = 500, rewardFirewood = 20, scoreMultiplier = 2, badgesToCompleteIds = new List<int> { 1, 2 } },
            new RankManager.EditorRanks { title = "Rank 3: Leader", rankId = 3, rewardMarshmallows = 1000, rewardFirewood = 50, scoreMultiplier = 3, badgesToCompleteIds = new List<int> { 3 } }
        };

        GameObject tutorialObject = Child("Tutorial", scene);
        tutorialObject.AddComponent<BoxCollider>().isTrigger = true;
        Tutorial tutorial = tutorialObject.AddComponent<Tutorial>();
        tutorial.panel = Child("Panel", tutorialObject);
        Child("ArrowGraphic", tutorial.panel).AddComponent<UITexture>();
        Child("SignGraphic", tutorial.panel).AddComponent<UITexture>();
        // TutorialDefinition is a class, so these edits change the entry that Tutorial already
        // holds at index 0.
        TutorialDefinition jump = tutorial.TutorialDefinitions[0];
        jump.OnlyRunOnce = true;
        jump.SignGraphic = new Texture();
        jump.SignGraphicWidth = jump.SignGraphicHeight = 128;

        GameObject jumpTrigger = Child("JumpTrigger", scene, new Vector3(10, 1, 0));
        BoxCollider jumpBox = jumpTrigger.AddComponent<BoxCollider>();
        jumpBox.isTrigger = true;
        // The Tutorial's unit box sits at y 0 and this 1×4×1 box at y 1. The y gap of 1 is under
        // their reach of 2.5 and z matches, so the two overlap once their x centres, this one at
        // 10, are less than 1 apart.
        jumpBox.size = new Vector3(1, 4, 1);
        TutorialTrigger trigger = jumpTrigger.AddComponent<TutorialTrigger>();
        trigger.TutorialClass = Tutorial.TutorialClass.Jump;
        trigger.RequiresAction = true;
        trigger.Actions.Add(Tutorial.Action.SwipeUp);
        trigger.HasDisplayTimer = true;
        trigger.DisplayTime = 1;
        trigger.HasSignGraphic = true;
        trigger.PauseGame = true;

        GameObject background = Child("Background", scene, new Vector3(0, 5, 10));
        // This is a 10 by 10 square flat in the xz plane. The vertices sit at x and z of ±5, the
        // UVs at the matching 0 or 1 corners, and triangles 0-2-1 and 2-3-1 cover its two halves.
        background.AddComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, -5), new Vector3(-5, 0, 5), new Vector3(5, 0, 5) },
            uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) },
            triangles = new[] { 0, 2, 1, 2, 3, 1 }
        };
        background.AddComponent<BackgroundLevel>().speed = 0.1f;
        MeshLevel level = Child("Level", scene).AddComponent<MeshLevel>();
        level.prefab = levelPiece;
        level.speed = 0.1f;
        GameObject particles = Child("Particles", scene);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleUnscaled>();
        Child("SwipeEffect", scene).AddComponent<SwipeAnimationController>();
        Child("SwipingTest", scene).AddComponent<SwipingTest>();

        scene.SetActive(true);
    }

    /// <summary>
    /// Builds one scout under the troop at x of -1.5 times order and y 0.78, so order 2 stands at x
    /// -3.
    /// </summary>
    static T AddScout<T>(Troop troop, int order, string tag, GameObject lostLog) where T : Scout, new()
    {
        GameObject body = Child(typeof(T).Name, troop.gameObject, new Vector3(-1.5f * order, 0.78f, 0));
        BoxCollider box = body.AddComponent<BoxCollider>();
        T scout = body.AddComponent<T>();
        // The box's size and centre height are read from the new scout component, so they must
        // come after AddComponent and follow that Scout type's own fields.
        box.size = scout.boxOrigSize;
        box.center = new Vector3(0, scout.boxOrigCenter, 0);
        scout.order = order;
        scout.lostLog = lostLog;
        scout.FootstepSource = body.AddComponent<AudioSource>();
        GameObject model = Child("Model", body);
        model.tag = tag;
        model.AddComponent<Animator>().CrossFade(Animator.StringToHash("Base Layer.run"), 0, 0, 0);
        scout.basePosition = Child("BasePosition", body);
        return scout;
    }

    /// <summary>
    /// The child is parented first and only then given its localPosition, so the position is
    /// relative to the parent; the default zero vector puts it at the parent's origin.
    /// </summary>
    static GameObject Child(string name, GameObject parent, Vector3 position = default(Vector3))
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = position;
        return child;
    }
}
