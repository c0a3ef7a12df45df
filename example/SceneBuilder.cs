using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine's scene and prefabs did (shared/SCENE.md). Art and
/// sounds are blank placeholders: a sprite with a name, a silent clip with a length.
/// </summary>
public static class SceneBuilder
{
    public const string Name = "Main";

    static readonly Vector2 BottomLeft = new Vector2(0, 0), Centre = new Vector2(0.5f, 0.5f);

    public static void Build()
    {
        float width = Screen.width, height = Screen.height;

        var sprites = new GameObject("ObjectsSprites").AddComponent<ObjectsSprites>();
        sprites.SingleSprite = Sprite("single");
        sprites.DestroyableSprite = Sprite("destroyable");
        sprites.DiableSprite = Sprite("deadly");
        sprites.LessForce = Sprite("less-force");
        sprites.MoreForce = Sprite("more-force");
        var templates = Child("Templates", sprites.transform);
        templates.SetActive(false);
        sprites.Rotatable = Picture("Rotatable", templates.transform, Centre, 40, 40, "rotatable");
        sprites.Movable = Picture("Movable", templates.transform, Centre, 40, 40, "movable");
        sprites.LockShim = Picture("LockShim", templates.transform, Centre, 40, 40, "lock");
        sprites.DirectionalForce = Picture("DirectionalForce", templates.transform, Centre, 60, 60, "direction");
        sprites.DirectionalForce.GetComponent<Image>().enabled = false;
        for (int i = 0; i < 3; i++)
            Picture("Arrow" + i, sprites.DirectionalForce, Centre, 20, 20, "arrow").anchoredPosition = new Vector2(0, 20 * (i - 1));

        var music = new GameObject("SoundController").AddComponent<SoundController>();
        music.Sounds = new[] { Audio("Track1", music.transform, 90), Audio("Track2", music.transform, 100), Audio("Track3", music.transform, 110) };

        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>().backgroundColor = new Color32(234, 101, 41, 255);
        var game = camera.AddComponent<GameProcess>();
        var menu = camera.AddComponent<Menu>();
        camera.AddComponent<DoubleClick>();
        game.CollisionAudio = Audio("Hit", camera.transform, 0.2f);
        game.DestroyAudio = Audio("Destroy", camera.transform, 0.5f);
        game.PickAudio = Audio("Pick", camera.transform, 0.3f);

        var canvasGame = Canvas("CanvasGame", width, height);
        menu.CanvasGameAnimator = canvasGame.AddComponent<Animator>();
        game.Canvas = canvasGame;
        menu.CanvasGame = canvasGame.transform;
        game.Top = Border("Top", canvasGame.transform);
        game.Bottom = Border("Bottom", canvasGame.transform);
        game.Left = Border("Left", canvasGame.transform);
        game.Right = Border("Right", canvasGame.transform);
        BuildPrefabs(game);

        var ui = Canvas("CanvasUI", width, height);
        menu.CanvasUI = ui.transform;
        menu.MainMenuAnimator = ui.AddComponent<Animator>();
        menu.BottomButtons = Picture("BottomButtons", ui.transform, BottomLeft, width, height * 0.1f, "bottom-bar").GetComponent<Image>();
        menu.BottomButtons.rectTransform().anchoredPosition = new Vector2(width / 2, height * 0.05f);
        menu.BackGround = Picture("BackGround", ui.transform, BottomLeft, width * 0.9f, height * 0.5f, "panel").GetComponent<Image>();
        menu.BackGround.rectTransform().anchoredPosition = new Vector2(width / 2, height / 2);
        menu.BackGround.enabled = false;
        menu.Leader = Label("Leader", ui.transform, BottomLeft, width * 0.8f, height * 0.4f, new Vector2(width / 2, height / 2));
        menu.Leader.enabled = false;
        menu.CurrentLevel = Label("CurrentLevel", ui.transform, BottomLeft, width / 2, height / 20, new Vector2(width / 2, height - height / 26));
        menu.CurrentLevel.enabled = false;
        var levelFont = menu.CurrentLevel.gameObject.AddComponent<FontSize>();
        levelFont.size = 30;

        menu.Play = RoundButton("Play", ui.transform, 4, menu.OpenLevels);
        menu.MenuButton = RoundButton("MenuButton", ui.transform, 14, menu.GoToMenu);
        menu.Reload = RoundButton("Reload", ui.transform, 14, menu.ReloadLevel);
        menu.Sound = RoundButton("Sound", ui.transform, 12, menu.ChangeSound);
        menu.SoundFX = RoundButton("SoundFX", ui.transform, 12, menu.ChangeSoundFX);
        menu.About = RoundButton("About", ui.transform, 12, menu.OpenAbout);
        menu.LeaderBoard = RoundButton("LeaderBoard", ui.transform, 12, menu.OpenLeaderBoard);
        menu.LeaderBoard.GetComponent<RectTransform>().anchoredPosition = new Vector2(width / 2, height * 0.4f);
        menu.RollUp = RoundButton("RollUp", ui.transform, 10, menu.GoToRollUp);
        menu.BG = RoundButton("BG", ui.transform, 10, menu.GoToBG);
        menu.SS = RoundButton("SS", ui.transform, 10, menu.GoToSS);
        menu.Away = RoundButton("Away", ui.transform, 10, menu.GoToAway);
        menu.IR = RoundButton("IR", ui.transform, 10, menu.GoToIR);
        var vk = RoundButton("VK", ui.transform, 16, menu.GoVK);
        vk.GetComponent<RectTransform>().anchoredPosition = new Vector2(width - height / 26, height / 26);
        foreach (var hidden in new[] { menu.MenuButton, menu.Reload, menu.RollUp, menu.BG, menu.SS, menu.Away, menu.IR })
            hidden.image.enabled = false;
        menu.SoundOn = Sprite("sound-on");
        menu.SoundOff = Sprite("sound-off");
        menu.SoundFXOn = Sprite("fx-on");
        menu.SoundFXOff = Sprite("fx-off");

        menu.IsLoadBackground = Picture("IsLoadBackground", ui.transform, BottomLeft, width, height * 0.09f, "load-bar").GetComponent<Image>();
        menu.IsLoadBackground.rectTransform().anchoredPosition = new Vector2(width / 2, height * 0.045f);
        menu.IsLoadBackground.enabled = false;
        var toggle = Child("IsLoadOnStart", ui.transform);
        toggle.rectTransform().anchorMin = toggle.rectTransform().anchorMax = BottomLeft;
        menu.IsLoadOnStart = toggle.AddComponent<Toggle>();
        menu.IsLoadOnStart.onValueChanged.AddListener(isOn => menu.ChangeIsLoadOnStart());
        Picture("Box", toggle.transform, BottomLeft, 40, 40, "check-box");
        Label("Label", toggle.transform, BottomLeft, 200, 40, Vector2.zero).text = "load on start";
        toggle.SetActive(false);

        var levels = Canvas("CanvasLevels", width, height);
        menu.CanvasLevels = levels.transform;
        var scroll = Child("Scroll", levels.transform);
        Stretch(scroll.rectTransform());
        var grid = Child("Grid", scroll.transform);
        Stretch(grid.rectTransform());
        grid.AddComponent<GridLayoutGroup>();
        scroll.AddComponent<ScrollRect>().content = grid.rectTransform();
        menu.LevelsGridAnimator = grid.AddComponent<Animator>();
        var levelButton = Engine.MakePrefab(new GameObject("LevelButton"));
        var levelImage = levelButton.AddComponent<Image>();
        levelImage.sprite = Sprite("level");
        var button = levelButton.AddComponent<Button>();
        button.image = levelImage;
        Label("Text", levelButton.transform, Centre, 100, 100, Vector2.zero);
        menu.LevelPrefab = button;
    }

    static void BuildPrefabs(GameProcess game)
    {
        var shim = Prefab("Shim", "Shim", "puck");
        shim.AddComponent<Shim>();
        var body = shim.AddComponent<Rigidbody2D>();
        body.drag = 1.5f;
        shim.AddComponent<CircleCollider2D>();
        var counter = Label("Text", shim.transform, Centre, 60, 60, Vector2.zero);
        var counterFont = counter.gameObject.AddComponent<FontSize>();
        counterFont.size = 30;
        counterFont.IsGameCanvasRect = true;
        game.ShimPrefab = shim;

        game.CollisionObjectPrefab = Piece<CollisionObject, BoxCollider2D>("CollisionObject", "CollisionObject", "single", false);
        var custom = Piece<CollisionObject, BoxCollider2D>("CustomObject", "CollisionObject", "custom", false);
        custom.rectTransform().sizeDelta = new Vector2(100, 50);
        custom.GetComponent<CollisionObject>().IsCustomObject = true;
        custom.GetComponent<BoxCollider2D>().size = new Vector2(100, 50);
        game.CustomObjectPrefab1 = custom;
        game.FinishPrefab = Piece<Finish, CircleCollider2D>("Finish", "Finish", "finish", true);
        game.StarPrefab = Piece<Star, CircleCollider2D>("Star", "Star", "star", true);
        game.PointGravityPrefab = Piece<PointGravity, CircleCollider2D>("PointGravity", "PointGravity", "gravity", true);
        Picture("Pulse", game.PointGravityPrefab.transform, Centre, 100, 100, "pulse");
        game.PortalPrefab = Piece<Portal, CircleCollider2D>("Portal", "PointGravity", "portal", true);
        game.ForciblePrefab = Piece<Forcible, BoxCollider2D>("Forcible", "PointGravity", "force", true);

        game.TrailPrefab = Prefab("Trail", "Untagged", "trail");
        game.TrailPrefab.rectTransform().sizeDelta = new Vector2(20, 20);

        var particles = Engine.MakePrefab(new GameObject("Particles"));
        particles.AddComponent<MyParticles>().PrefabParticle = Prefab("Particle", "Untagged", "particle");
        game.ParticlesGroupPrefab = particles;
    }

    /// <summary>A level piece's prefab: its behaviour and its collider, solid or a trigger.</summary>
    static GameObject Piece<TPiece, TCollider>(string name, string tag, string sprite, bool trigger) where TPiece : Component where TCollider : Collider2D
    {
        var prefab = Prefab(name, tag, sprite);
        prefab.AddComponent<TPiece>();
        prefab.AddComponent<TCollider>().isTrigger = trigger;
        return prefab;
    }

    static GameObject Prefab(string name, string tag, string sprite)
    {
        var prefab = Engine.MakePrefab(new GameObject(name));
        prefab.tag = tag;
        prefab.AddComponent<Image>().sprite = Sprite(sprite);
        return prefab;
    }

    static GameObject Canvas(string name, float width, float height)
    {
        var canvas = new GameObject(name);
        var rect = canvas.rectTransform();
        rect.anchorMin = rect.anchorMax = BottomLeft;
        rect.sizeDelta = new Vector2(width, height);
        rect.position = new Vector3(width / 2, height / 2, 0);
        return canvas;
    }

    static GameObject Border(string name, Transform canvas)
    {
        var border = Picture(name, canvas, BottomLeft, 10, 10, "border").gameObject;
        border.tag = "Border";
        border.AddComponent<BoxCollider2D>();
        return border;
    }

    static Button RoundButton(string name, Transform parent, float size, UnityEngine.Events.UnityAction onClick)
    {
        var rect = Picture(name, parent, BottomLeft, 100, 100, name.ToLowerInvariant());
        rect.gameObject.AddComponent<ButtonSize>().Size = size;
        var button = rect.gameObject.AddComponent<Button>();
        button.image = rect.GetComponent<Image>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject Child(string name, Transform parent)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        return child;
    }

    static RectTransform Picture(string name, Transform parent, Vector2 anchor, float width, float height, string sprite)
    {
        var rect = Child(name, parent).rectTransform();
        rect.anchorMin = rect.anchorMax = anchor;
        rect.sizeDelta = new Vector2(width, height);
        rect.gameObject.AddComponent<Image>().sprite = Sprite(sprite);
        return rect;
    }

    static Text Label(string name, Transform parent, Vector2 anchor, float width, float height, Vector2 position)
    {
        var rect = Child(name, parent).rectTransform();
        rect.anchorMin = rect.anchorMax = anchor;
        rect.sizeDelta = new Vector2(width, height);
        rect.anchoredPosition = position;
        return rect.gameObject.AddComponent<Text>();
    }

    static void Stretch(RectTransform rect)
    {
        rect.anchorMin = BottomLeft;
        rect.anchorMax = new Vector2(1, 1);
        rect.sizeDelta = Vector2.zero;
    }

    static AudioSource Audio(string name, Transform parent, float length)
    {
        var source = Child(name, parent).AddComponent<AudioSource>();
        source.clip = new AudioClip(name, length);
        return source;
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static RectTransform rectTransform(this GameObject go) { return (RectTransform)go.transform; }
    static RectTransform rectTransform(this Component c) { return (RectTransform)c.transform; }
}
