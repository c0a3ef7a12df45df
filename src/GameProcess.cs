/*
 * Runs a level-based game in one scene. On start it sets up four full-screen blocker rectangles
 * just outside the visible area, then builds each numbered level in code: it clears tagged objects
 * and places a shim, a finish, three stars and a set of bars, gravity wells, portals and force
 * areas, at coordinates that mostly run 0 to 10 across and 0 to 15 up. LoadLevel is the central
 * path: it fires OnLoadLevel, stores the level number, recenters the canvas and calls InitLevel,
 * and falls back to level 1 when InitLevel has no case for the number. NextLevel, PreviousLevel
 * and ReloadLevel all go through LoadLevel, and NextLevel saves progress first. Shared state is a
 * static instance set in Start, the static camera and level count, and the CollisionObjects and
 * Stars arrays that each InitLevel call replaces.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameProcess : MonoBehaviour
{
    /// <summary>
    /// The number of stars placed in each level; InitLevel sizes the Stars array by it.
    /// </summary>
    public const int MaxStarsCount = 3;

    /// <summary>
    /// Set in Start and exposed through Instance, so Instance returns null to anything that reads
    /// it before this component's Start has run.
    /// </summary>
    private static GameProcess _this;

    /// <summary>
    /// Static so the tutorial lambdas and SetRandColorToBackground can reach it without an
    /// instance. Start fills it from a Camera on this same GameObject, so the component has to sit
    /// beside one.
    /// </summary>
    public static Camera cam;

    /// <summary>
    /// Invoked at the very start of every LoadLevel, before the old level is swept. The tutorial
    /// cases assign it with =, which replaces any earlier handler, and their handler destroys its
    /// tutor and sets the property back to null, so it runs on only one load.
    /// </summary>
    public Action OnLoadLevel { get; set; }

    public AudioSource CollisionAudio;
    public AudioSource DestroyAudio;
    public AudioSource PickAudio;
    public GameObject Canvas;
    public GameObject CollisionObjectPrefab;
    public GameObject CustomObjectPrefab1;
    public GameObject ShimPrefab;
    public GameObject FinishPrefab;
    public GameObject StarPrefab;
    public GameObject TrailPrefab;
    public GameObject ParticlesGroupPrefab;
    public GameObject PointGravityPrefab;
    public GameObject PortalPrefab;
    public GameObject ForciblePrefab;

    /// <summary>
    /// These are the four edge blockers that Start sizes and places just outside the visible area.
    /// Top also takes a darkened copy of the background color in SetRandColorToBackground.
    /// </summary>
    public GameObject Top;
    public GameObject Bottom;
    public GameObject Left;
    public GameObject Right;

    /// <summary>
    /// Holds the shim and finish of the current level; InitLevel creates new objects on every call
    /// instead of moving the old ones.
    /// </summary>
    public GameObject ShimGameObject;
    public GameObject FinishGameObject;
    /// <summary>
    /// Rebuilt by every level case. The level 10 collision handler reads this field by index when a
    /// hit happens, so the order of entries inside a case is significant.
    /// </summary>
    public GameObject[] CollisionObjects = null;
    /// <summary>
    /// InitLevel makes this a new array of MaxStarsCount entries, and each level case positions all
    /// three of them.
    /// </summary>
    public GameObject[] Stars = null;

    /// <summary>
    /// Starts at 1 and is changed only by LoadLevel, which sets it before building. It therefore
    /// holds the requested number even while InitLevel is rejecting it.
    /// </summary>
    private int _curentLevel = 1;
    /// <summary>
    /// Static and starts at 35, the highest case in InitLevel. LoadLevel lowers it to one less than
    /// any number InitLevel rejects. For example, a failed request for 36 sets it to 35.
    /// </summary>
    private static int _levelsCount = 35;

    /// <summary>
    /// Twenty opaque colors built through C. RandColor picks from them uniformly, and nothing stops
    /// the color already in use from being picked again.
    /// </summary>
    public static Color32[] BGColors = new Color32[]
    {
        C(83, 92, 186),
        C(232, 77, 77),
        C(112, 77, 124),
        C(87, 77, 124),
        C(84, 81, 94),
        C(68, 72, 114),
        C(68, 88, 114),
        C(0, 77, 109),
        C(39, 94, 98),
        C(12, 99, 92),
        C(0, 171, 114),
        C(55, 113, 81),
        C(94, 111, 68),
        C(78, 81, 68),
        C(116, 106, 13),
        C(86, 83, 70),
        C(135, 109, 75),
        C(118, 86, 65),
        C(98, 68, 60),
        C(139, 57, 57),
    };

    /// <summary>
    /// Read-only view of the static count. It shows any lowering LoadLevel has done after a failed
    /// load.
    /// </summary>
    public static int LevelsCount
    {
        get { return _levelsCount; }
    }
    public int CurentLevel
    {
        get { return _curentLevel; }
    }
    // Start is called before the first frame update
    void Start()
    {
        _this = this;

        // The camera found here is used for the background color and for turning tutor positions
        // into world points along a ray.
        cam = GetComponent<Camera>();
        // Called before ScreenWidth, ScreenHeight and OffsetWidth are read below, so the blockers
        // are sized from the values in place after it.
        GameCanvas.Reload();

        // Помещает на "экран" блоки, чтобы снаряд мог отскакивать от них
        RectTransform tr = Top.GetComponent<RectTransform>();
        // Each blocker gets a RectTransform and a BoxCollider2D of one full screen. It is then
        // centered one full screen away along its axis, so its inner edge lies on a screen border.
        BoxCollider2D col = Top.GetComponent<BoxCollider2D>();
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GameCanvas.ScreenWidth);
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GameCanvas.ScreenHeight);
        // Top's center is half a screen horizontally from the offset and one and a half screens
        // up. With ScreenWidth 1000, ScreenHeight 1600 and OffsetWidth 0, the center is (500,
        // 2400) and the block spans y 1600 to 3200.
        tr.anchoredPosition = new Vector2(GameCanvas.ScreenWidth / 2 + GameCanvas.OffsetWidth, 3 * GameCanvas.ScreenHeight / 2);
        // The collider size is set separately from the RectTransform size. If only one of them
        // were changed, the collision surface would no longer match the drawn block.
        col.size = new Vector2(GameCanvas.ScreenWidth, GameCanvas.ScreenHeight);

        tr = Bottom.GetComponent<RectTransform>();
        col = Bottom.GetComponent<BoxCollider2D>();
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GameCanvas.ScreenWidth);
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GameCanvas.ScreenHeight);
        // The negative half-height puts Bottom's center below zero, for example at y -800 for a
        // height of 1600. Its top edge then lies on y 0.
        tr.anchoredPosition = new Vector2(GameCanvas.ScreenWidth / 2 + GameCanvas.OffsetWidth, -GameCanvas.ScreenHeight / 2);
        col.size = new Vector2(GameCanvas.ScreenWidth, GameCanvas.ScreenHeight);

        tr = Left.GetComponent<RectTransform>();
        col = Left.GetComponent<BoxCollider2D>();
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GameCanvas.ScreenWidth);
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GameCanvas.ScreenHeight);
        // OffsetWidth - ScreenWidth/2 centers Left half a screen to the left of the offset, so its
        // right edge lies on x = OffsetWidth. With width 1000 and offset 0, the center is at x
        // -500.
        tr.anchoredPosition = new Vector2(GameCanvas.OffsetWidth - GameCanvas.ScreenWidth / 2, GameCanvas.ScreenHeight / 2);
        col.size = new Vector2(GameCanvas.ScreenWidth, GameCanvas.ScreenHeight);

        tr = Right.GetComponent<RectTransform>();
        col = Right.GetComponent<BoxCollider2D>();
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, GameCanvas.ScreenWidth);
        tr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, GameCanvas.ScreenHeight);
        // 3*ScreenWidth/2 + OffsetWidth puts Right's left edge at OffsetWidth + ScreenWidth. With
        // width 1000 and offset 0, Right spans x 1000 to 2000.
        tr.anchoredPosition = new Vector2(3 * GameCanvas.ScreenWidth / 2 + GameCanvas.OffsetWidth, GameCanvas.ScreenHeight / 2);
        col.size = new Vector2(GameCanvas.ScreenWidth, GameCanvas.ScreenHeight);

        // The prefab reference is replaced by a live scene instance, so from here on TrailPrefab
        // names an object in the scene. The tutorial lambdas move this instance's transform
        // through Instance.TrailPrefab.
        TrailPrefab = GameObject.Instantiate(TrailPrefab);
    }

    /// <summary>
    /// Returns the component stored by Start. It stays null until Start has run on some instance.
    /// </summary>
    public static GameProcess Instance { get { return _this; } }

    /// <summary>
    /// Steps back one level and wraps from level 1 to the last level. If the wrap-around load
    /// fails, LoadLevel has already lowered LevelsCount to one below the number it tried and shown
    /// level 1. The second call then tries the lowered count. For example, with a count of 36 the
    /// first call fails at 36, sets the count to 35, and the second call loads 35.
    /// </summary>
    public void PreviousLevel()
    {
        if (_curentLevel > 1) LoadLevel(_curentLevel - 1);
        else
        {
            if(!LoadLevel(LevelsCount))
                LoadLevel(LevelsCount);
        }
    }

    /// <summary>
    /// Rebuilds the current level from scratch through LoadLevel. OnLoadLevel fires, and a tutorial
    /// level's tutor is created again.
    /// </summary>
    public void ReloadLevel()
    {
        LoadLevel(_curentLevel);
    }

    /// <summary>
    /// Switches to the given level and returns whether it was built. The steps run in a fixed
    /// order: OnLoadLevel first, then the number is stored in _curentLevel and Settings, the canvas
    /// is recentered, and InitLevel builds the scene. On failure it recurses into level 1, which
    /// repeats all of these steps and overwrites the stored number, and then it returns false.
    /// </summary>
    public bool LoadLevel(int level)
    {
        // Runs before the sweep so a handler from the previous level can remove its own objects.
        // The ?. operator skips the call when no handler is set.
        OnLoadLevel?.Invoke();
        _curentLevel = level;
        // Saved before InitLevel runs, so a rejected number is written briefly and then replaced
        // when the fallback loads level 1.
        Settings.LastOpenedLevel = _curentLevel;
        // Recenters the canvas on the middle of the screen in pixels. Screen.width and
        // Screen.height are ints, so the division truncates; a width of 1081 gives x 540.
        Canvas.GetComponent<RectTransform>().position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        if (!InitLevel(_curentLevel)) // Загружает уровень с заданным номером
        {
            // Treats the rejected number as one past the end. A request for 36 sets _levelsCount
            // to 35 and then loads level 1. The recursive call cannot fail, because case 1 always
            // returns true, so this cannot loop.
            _levelsCount = _curentLevel - 1;
            LoadLevel(1);
            return false;
        }
        // Only reached after a successful build. On the failure path, the nested level 1 call
        // writes "level: 1" instead.
        Menu.Instance.CurrentLevel.text = "level: " + _curentLevel;
        return true;
    }

    /// <summary>
    /// Records progress for the level just finished and then moves on. MaxLevel and the star count
    /// are written while _curentLevel still names the finished level, and LoadLevel changes it
    /// afterwards. If the next number has no case, LoadLevel falls back to level 1 and this returns
    /// false. The animator and color calls still run in that case.
    /// </summary>
    public bool NextLevel()
    {
        // Writes current + 1 directly; finishing level 7 stores 8.
        Settings.MaxLevel = _curentLevel + 1;
        // Read before LoadLevel rebuilds the scene, so the count saved belongs to the run that
        // just ended.
        Settings.SetLevelStar(_curentLevel, Shim.Instance.StarsCount);
        Canvas.GetComponent<RectTransform>().position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // Loading before the animator and background calls means those calls act on the new level,
        // or on the level 1 fallback.
        var res = LoadLevel(_curentLevel + 1); // Загружает следующий уровень
        Menu.Instance.CanvasGameAnimator.Play(string.Empty);
        SetRandColorToBackground(); // Устанавливает случайный цвет в качестве фона
        return res;
    }

    /// <summary>
    /// Picks a new palette color for the camera background and tints Top with 80% of it.
    /// Multiplying a Color scales all four channels, alpha included, so alpha is assigned again
    /// afterwards. For the palette entry (83, 92, 186), the camera gets about (0.33, 0.36, 0.73)
    /// and Top about (0.26, 0.29, 0.58).
    /// </summary>
    public void SetRandColorToBackground()
    {
        // RandColor returns a Color32. Assigning it to backgroundColor converts each channel to a
        // float by dividing by 255.
        cam.backgroundColor = RandColor; // Меняем цвет на новый
        Color upBGColor = cam.backgroundColor * 0.8f; // Верхний фон для игрового уровня
        upBGColor.a = 255;
        Top.GetComponent<Image>().color = upBGColor;
    }

    /// <summary>
    /// Fixes alpha at 255 so the palette table only has to list red, green and blue.
    /// </summary>
    private static Color32 C(byte r, byte g, byte b) { return new Color32(r, g, b, 255); }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound. The index therefore runs from 0 to
    /// BGColors.Length - 1, which is 0 to 19 for the twenty entries.
    /// </summary>
    public static Color32 RandColor { get { return BGColors[UnityEngine.Random.Range(0, BGColors.Length)]; } }

    /// <summary>
    /// Clears the previous level and builds the requested one. It returns false only for numbers
    /// without a case, which means anything outside 1 to 35. The shim, finish and three stars are
    /// created before the switch at default sizes. Each case then adds its obstacles, fills
    /// CollisionObjects and positions the shared pieces. Destroy takes effect at the end of the
    /// frame, so old and new objects exist side by side for the rest of this frame.
    /// </summary>
    bool InitLevel(int level)
    {
        // The sweep removes only objects carrying one of these five tags. The default case repeats
        // this same sweep.
        string[] tags = new string[] { "CollisionObject", "Finish", "Shim", "Star", "PointGravity" };
        foreach(var p in tags)
        {
            var objs = GameObject.FindGameObjectsWithTag(p);
            for(int i = 0; i < objs.Length; i++) Destroy(objs[i]);
        }
        // New shim and finish objects are made for every level. Cases that need another shim size
        // call SetScaleCircle again later; levels 13, 18, 19 and 35 do this.
        ShimGameObject = GameUtils.CreateObject(ShimPrefab, Canvas, 0);
        FinishGameObject = GameUtils.CreateObject(FinishPrefab, Canvas, 0);
        Shim shim = ShimGameObject.GetComponent<Shim>();
        // The default shim uses ShimWidth with 1.8 as the second argument. Cases that rescale it
        // pass 1.3 (levels 13, 18 and 19) or 1 (level 35).
        shim.SetScaleCircle(GameCanvas.ShimWidth, 1.8f);
        Finish finish = FinishGameObject.GetComponent<Finish>();
        finish.SetScaleCircle(GameCanvas.FinishWidth);
        // A fresh array on every call, so the previous level's stars are no longer referenced here
        // after the sweep.
        Stars = new GameObject[MaxStarsCount];
        for (int i = 0; i < MaxStarsCount; i++)
        {
            Stars[i] = GameUtils.CreateObject(StarPrefab, Canvas, 0);
            Stars[i].GetComponent<Star>().SetScaleCircle(GameCanvas.StarWidth);
        }
        switch (level)
        {
            // Level 1 has two bars, each 4 long and 10/15 (about 0.67) thick, at mid-height at x 2
            // and x 8; the second bar is turned 100 degrees. The shim starts one ShimWidth in from
            // (0, 0), and the finish sits near x 0 just below y 15.
            case 1:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(2, 7.5f);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(8, 7.5f);
                    // Rotation is set on the transform after SetScale and SetPosition, about the z
                    // axis, which is the axis that turns a flat canvas element.
                    second.transform.rotation = Quaternion.Euler(0, 0, 100);

                    // Only obstacle bars go into CollisionObjects; the shim, finish and stars are
                    // kept in their own fields.
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(GameCanvas.ShimWidth, GameCanvas.ShimWidth);
                    // Each case sets its own Collisions value. It is 3 here, 0 on the gravity
                    // levels 25, 26, 28 and 29, and at most 8, on levels 18 and 19.
                    shim.Collisions = 3;
                    finish.SetPosition(GameCanvas.FinishWidth, 15 - GameCanvas.ShimWidth);

                    Stars[0].GetComponent<Star>().SetPosition(5, 6);
                    Stars[1].GetComponent<Star>().SetPosition(5, 10);
                    Stars[2].GetComponent<Star>().SetPosition(2.5f, 12.499999f);

                    #region Tutorial
                    {
                        // The tutor is a bare GameObject named "Tutor". It gets an Image using the
                        // sprite from ObjectsSprites.Instance.Rotatable at alpha 100 of 255, about
                        // 39% opaque, and is sized from half a ShimWidth.
                        GameObject tutor = GameUtils.CreateObject(new GameObject(), Canvas, 0);
                        tutor.name = "Tutor";
                        Image image = tutor.AddComponent<Image>();
                        // The sprite is taken from the Image on ObjectsSprites.Instance.Rotatable,
                        // so that object needs an Image component.
                        image.sprite = ObjectsSprites.Instance.Rotatable.GetComponent<Image>().sprite;
                        image.color = new Color32(255, 255, 255, 100);
                        BaseGameObject t = tutor.AddComponent<BaseGameObject>();
                        t.SetPosition(GameCanvas.ShimWidth, GameCanvas.ShimWidth);
                        t.SetScaleCircle(GameCanvas.ShimWidth * .5f, 0);
                        {
                            // MovableTo moves the tutor from the shim's start point, (ShimWidth,
                            // ShimWidth), to (6, 6.75), with HasReverse set, a 0.5 Delay and Speed
                            // 800.
                            MovableTo tutorMover = tutor.AddComponent<MovableTo>();
                            tutorMover.Delay = 0.5f;
                            tutorMover.Positions = new Vector2[]
                            {
                                new Vector2(GameCanvas.ShimWidth, GameCanvas.ShimWidth),
                                new Vector2(6, 6 + 3 / 4f)
                            };
                            // On each move step, the trail instance is placed 0.1 units along the
                            // camera ray through the tutor's position, treating that position as a
                            // screen point. Skipping this while reversing leaves the trail where
                            // the forward pass ended, since nothing else here moves it.
                            tutorMover.OnMove = () =>
                            {
                                if(!tutorMover.IsReversing)
                                    Instance.TrailPrefab.transform.position = cam.ScreenPointToRay(tutor.transform.position).GetPoint(0.1f);
                            };
                            tutorMover.HasReverse = true;
                            tutorMover.Speed = 800;
                        }
                        // The next LoadLevel runs this handler before its sweep. It destroys the
                        // tutor and then clears OnLoadLevel so later loads skip it. The null check
                        // matters because a destroyed Unity object compares equal to null.
                        OnLoadLevel = () =>
                        {
                            if (tutor != null)
                                Destroy(tutor);
                            OnLoadLevel = null;
                        };
                    }
                    #endregion
                    return true;
                }
            case 2:
                {
                    // Level 2 derives its four bars from count, height and scale. Each bar is
                    // 10/count*sqrt(scale) = 5*1.342 ≈ 6.71 long and 10/height ≈ 0.83 thick.
                    // Offsets of 10/height/2 ≈ 0.42 put the centers at about (7.08, 7.92), (2.92,
                    // 7.92), (2.92, 12.08) and (7.08, 12.08), with 45 and 135 degree turns
                    // alternating.
                    float count = 2;
                    float height = 12;
                    float scale = 1.8f; // Коэффициент плотности

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / count * Mathf.Sqrt(scale), 10 / height, 1);
                    gameObj.SetPosition(7.5f - 10 / height / 2, 7.5f + 10 / height / 2);
                    // Only the first of the four bars is marked IsDestroyable.
                    gameObj.IsDestroyable = true;
                    first.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / count * Mathf.Sqrt(scale), 10 / height, 1);
                    gameObj.SetPosition(2.5f + 10 / height / 2, 7.5f + 10 / height / 2);
                    second.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / count * Mathf.Sqrt(scale), 10 / height, 1);
                    gameObj.SetPosition(2.5f + 10 / height / 2, 7.5f + 10 / count - 10 / height / 2);
                    third.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / count * Mathf.Sqrt(scale), 10 / height, 1);
                    gameObj.SetPosition(7.5f - 10 / height / 2, 7.5f + 10 / count - 10 / height / 2);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    // The shim starts low, near x 7.9, and has a Collisions value of 6, which is
                    // one of the higher values.
                    shim.SetPosition(7.894737f, GameCanvas.ShimWidth);
                    shim.Collisions = 6;
                    // The finish sits at (7.5, 7.5 + 10/(2*2)) = (7.5, 10), between the lower pair
                    // of bars near y 7.92 and the upper pair near 12.08.
                    finish.SetPosition(7.5f, 7.5f + 10 / (count * 2));

                    // 10 - StarWidth/2 places the first star so that its edge touches x 10.
                    Stars[0].GetComponent<Star>().SetPosition(10f - GameCanvas.StarWidth / 2, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5, 7.5f);
                    // The third star's y is 7.5 + 10/2/2*sqrt(1.8) ≈ 7.5 + 3.35 = 10.85.
                    Stars[2].GetComponent<Star>().SetPosition(5, 7.5f + 10 / count / 2 * Mathf.Sqrt(scale));
                    return true;
                }
            // Level 3 has a flat 5-long bar centered at (7.5, 10) and an upright one at (5, 7.83),
            // which spans about y 5.33 to 10.33. The shim starts one ShimWidth in from x 10 at
            // mid-height.
            case 3:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 10f);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(5f, 7.8333335f);
                    second.transform.rotation = Quaternion.Euler(0, 0, 90);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(10f - GameCanvas.ShimWidth, 7.5f);
                    shim.Collisions = 4;
                    finish.SetPosition(10f - GameCanvas.FinishWidth, 13.5f);

                    Stars[0].GetComponent<Star>().SetPosition(5, GameCanvas.StarWidth);
                    // StarWidth/2 places this star so that its edge touches x 0.
                    Stars[1].GetComponent<Star>().SetPosition(GameCanvas.StarWidth/2, 7.5f);
                    Stars[2].GetComponent<Star>().SetPosition(5, 12.499999f);
                    return true;
                }
            // Level 4 uses the same two bar sizes as level 3, but both bars stay flat. The second,
            // at (5, 11.25), spans x 2.5 to 7.5. It is the only one marked IsRotatable, and the
            // tutor below points at it.
            case 4:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 6.5217395f);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(5f, 11.25f);
                    gameObj.IsRotatable = true;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    // 20 / 3f is about 6.67, a float division because one operand carries the f
                    // suffix.
                    shim.SetPosition(20 / 3f, 4f);
                    shim.Collisions = 4;
                    finish.SetPosition(GameCanvas.FinishWidth, 15f - GameCanvas.FinishWidth);

                    Stars[0].GetComponent<Star>().SetPosition(5, GameCanvas.StarWidth);
                    Stars[1].GetComponent<Star>().SetPosition(GameCanvas.StarWidth / 2, 7.5f);
                    Stars[2].GetComponent<Star>().SetPosition(2.777778f, 12.499999f);
                    #region Tutorial
                    {
                        GameObject tutor = GameUtils.CreateObject(new GameObject(), Canvas, 0);
                        tutor.name = "Tutor";
                        Image image = tutor.AddComponent<Image>();
                        image.sprite = ObjectsSprites.Instance.Rotatable.GetComponent<Image>().sprite;
                        image.color = new Color32(255, 255, 255, 100);
                        BaseGameObject t = tutor.AddComponent<BaseGameObject>();
                        // The tutor starts at (3, 11.25), 0.5 in from the left end of the
                        // rotatable bar, and moves 3 units up to (3, 14.25).
                        t.SetPosition(3f, 11.25f);
                        t.SetScaleCircle(GameCanvas.ShimWidth * .5f, 0);
                        {
                            MovableTo tutorMover = tutor.AddComponent<MovableTo>();
                            tutorMover.Delay = 0.5f;
                            tutorMover.Positions = new Vector2[]
                            {
                                new Vector2(3f, 11.25f),
                                new Vector2(3f, 14.25f)
                            };
                            tutorMover.OnMove = () =>
                            {
                                if(!tutorMover.IsReversing)
                                    Instance.TrailPrefab.transform.position = cam.ScreenPointToRay(tutor.transform.position).GetPoint(0.1f);
                            };
                            tutorMover.HasReverse = true;
                            tutorMover.Speed = 800;
                        }
                        // This is the same one-shot handler as level 1. It removes this level's
                        // tutor on the next load and then clears itself.
                        OnLoadLevel = () =>
                        {
                            if (tutor != null)
                                Destroy(tutor);
                            OnLoadLevel = null;
                        };
                    }
                    #endregion
                    return true;
                }
            // Level 5 marks both of its bars IsRotatable: a 5-long one at the center and a 10/3 ≈
            // 3.33-long one at (2.5, 11.25). The shim starts at x 4 one ShimWidth up, and the
            // finish is one FinishWidth in from x 10 and from y 15.
            case 5:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 7.5f);
                    gameObj.IsRotatable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / 3f, 10 / 15f, 1);
                    gameObj.SetPosition(2.5f, 11.25f);
                    gameObj.IsRotatable = true;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(4f, GameCanvas.ShimWidth);
                    shim.Collisions = 4;
                    finish.SetPosition(10 - GameCanvas.FinishWidth, 15f - GameCanvas.FinishWidth);

                    // StarWidth / 1.5 keeps the first star two thirds of a star width from x 0.
                    Stars[0].GetComponent<Star>().SetPosition(GameCanvas.StarWidth / 1.5f, 5f);
                    Stars[1].GetComponent<Star>().SetPosition(4.5454545f, 6.8181815f);
                    Stars[2].GetComponent<Star>().SetPosition(4f, 10f);
                    return true;
                }
            // Level 6 has three 4-long bars, all turned 135 degrees. The lowest, at (6.8, 3.45),
            // is the only one marked IsDiable. The shim starts two ShimWidths in, and this level's
            // Collisions value is 2.
            case 6:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 11.25f);
                    first.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(2.5f, 7.5f);
                    second.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(6.8f, 3.45f);
                    gameObj.IsDiable = true;
                    third.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                    };

                    shim.SetPosition(GameCanvas.ShimWidth * 2, GameCanvas.ShimWidth);
                    shim.Collisions = 2;
                    // The finish x is 3.5 FinishWidths and its y is one FinishWidth below 15.
                    finish.SetPosition(GameCanvas.FinishWidth * 3.5f, 15f - GameCanvas.FinishWidth);

                    Stars[0].GetComponent<Star>().SetPosition(7f, 10f);
                    Stars[1].GetComponent<Star>().SetPosition(4.5454545f, 7.894737f);
                    Stars[2].GetComponent<Star>().SetPosition(3.8f, 12f);
                    return true;
                }
            // Level 7 adds a Rotatable component to each bar instead of turning it once. ThisAxis
            // is set on both, and Speed is 80 for the bar at (7.5, 7.5) and -80 for the one at
            // (2.5, 7.5): the same magnitude with opposite signs.
            case 7:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 7.5f);
                    Rotatable rotater = first.AddComponent<Rotatable>();
                    rotater.ThisAxis = true;
                    rotater.Speed = 80;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(2.5f, 7.5f);
                    rotater = second.AddComponent<Rotatable>();
                    rotater.ThisAxis = true;
                    rotater.Speed = -80;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(5f, GameCanvas.ShimWidth);
                    shim.Collisions = 4;
                    // The finish is two FinishWidths in from x 0 and two below y 15.
                    finish.SetPosition(GameCanvas.FinishWidth*2, 15f - GameCanvas.FinishWidth*2);

                    Stars[0].GetComponent<Star>().SetPosition(5.5f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(4.2f, 9.3f);
                    Stars[2].GetComponent<Star>().SetPosition(5f, 12f);
                    return true;
                }
            // Level 8 has two 5-long bars near the sides at y 6, turned 135 and 120 degrees. It
            // also has a flat IsDiable bar at (7.5, 8.4) and a 20/3 ≈ 6.67-long bar at 45 degrees
            // near (2, 13.8).
            case 8:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(1, 6);
                    first.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(9, 6);
                    second.transform.rotation = Quaternion.Euler(0, 0, 120);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 8.4f);
                    gameObj.IsDiable = true;

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(20 / 3f, 10 / 15f, 1);
                    gameObj.SetPosition(2, 13.8f);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 45);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    shim.SetPosition(GameCanvas.ShimWidth * 2, GameCanvas.ShimWidth);
                    shim.Collisions = 3;
                    finish.SetPosition(8, 15f - GameCanvas.FinishWidth);

                    Stars[0].GetComponent<Star>().SetPosition(5, 6.9f);
                    // 22 / 10f is 2.2, a float division because one operand is a float literal.
                    Stars[1].GetComponent<Star>().SetPosition(22 / 10f, 9.75f);
                    Stars[2].GetComponent<Star>().SetPosition(6.3999996f, 12.75f);
                    return true;
                }
            // Level 9 has two 6-long IsDiable bars, both turned 135 degrees, at x 1.8 and x 8.2.
            // They mirror around x = 5, since 10 - 1.8 = 8.2. 30 / 4f is 7.5, which is mid-height.
            case 9:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(6, 10 / 15f, 1);
                    gameObj.SetPosition(1.8000001f, 7.5f);
                    gameObj.IsDiable = true;
                    first.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(6, 10 / 15f, 1);
                    gameObj.SetPosition(8.20f, 30 / 4f);
                    gameObj.IsDiable = true;
                    second.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second
                    };

                    // The shim starts 0.6 ShimWidth from x 0 at y 6.45, just below the mirrored
                    // bars.
                    shim.SetPosition(GameCanvas.ShimWidth * .6f, 6.4500003f);
                    shim.Collisions = 5;
                    finish.SetPosition(8, 11.25f);

                    Stars[0].GetComponent<Star>().SetPosition(5, 6.9f);
                    Stars[1].GetComponent<Star>().SetPosition(22 / 10f, 9.75f);
                    Stars[2].GetComponent<Star>().SetPosition(6.3999996f, 12.75f);
                    return true;
                }
            // Level 10 links two bars through a collision handler: the first is named "o1", and
            // the fifth is destroyed when the shim hits it. The variables named fourth and third
            // are created in swapped order, and CollisionObjects lists them as first, second,
            // fourth, third, fifth. That puts fifth at index 4, the index the handler uses.
            case 10:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    // This name is the key the handler matches on. Renaming this object, or giving
                    // another object the same name, changes which hits trigger the handler.
                    first.name = "o1";
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 / 15f, 1);
                    gameObj.SetPosition(1.8000001f, 9.75f);
                    gameObj.IsDestroyable = true;
                    first.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 / 15f, 1);
                    gameObj.SetPosition(8.20f, 9.75f);
                    second.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 / 15f, 1);
                    gameObj.SetPosition(8.20f, 2.25f);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 / 15f, 1);
                    gameObj.SetPosition(5.50f, 2.25f);
                    third.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fifth.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 / 15f, 1);
                    // Fifth sits at y 9.75 - sqrt(2)*10/30 ≈ 9.75 - 0.47 = 9.28, just below the
                    // row of the first two bars at 9.75.
                    gameObj.SetPosition(5, 9.75f - Mathf.Sqrt(2) * 10 / 30f);
                    gameObj.IsDestroyable = true;
                    fifth.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        fourth,
                        third,
                        fifth
                    };

                    shim.SetPosition(1.8000001f, GameCanvas.ShimWidth);
                    shim.Collisions = 4;
                    // Runs on shim collisions. When the hit object is named "o1" and
                    // CollisionObjects[4] is still alive (a destroyed Unity object tests false),
                    // it spawns a particle group at that bar and destroys the bar. Later hits on
                    // "o1" find index 4 false and do nothing. The field is read at hit time, not
                    // captured, so reordering the array above would make a different bar vanish.
                    shim.OnCollision = (col) => 
                    {
                        if(col.gameObject.name == "o1" && CollisionObjects[4])
                        {
                            // The particles' StartPosition is read from the bar before Destroy is
                            // called, so they start where the bar stood.
                            GameObject.Instantiate(ParticlesGroupPrefab).GetComponent<MyParticles>().StartPosition = CollisionObjects[4].transform.position;
                            Destroy(CollisionObjects[4]);
                        }
                    };
                    finish.SetPosition(5f, 15f - GameCanvas.FinishWidth/2);

                    Stars[0].GetComponent<Star>().SetPosition(5, 9.3f);
                    Stars[1].GetComponent<Star>().SetPosition(8, 5.25f);
                    Stars[2].GetComponent<Star>().SetPosition(6.8f, 15 / 5f);
                    return true;
                }
            // Level 11 has a short IsDiable bar, only ShimWidth long, centered ShimWidth/2 from x
            // 0 at y 2.7. A 5-long bar at the center gets SetMovable(false, true). The tutor below
            // starts on that center bar.
            case 11:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(GameCanvas.ShimWidth, 10 / 15f, 1);
                    gameObj.SetPosition(GameCanvas.ShimWidth/2, 2.7f);
                    gameObj.IsDiable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(7.5f, 7.5f);
                    gameObj.SetMovable(false, true);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(GameCanvas.ShimWidth, GameCanvas.ShimWidth);
                    shim.Collisions = 5;
                    // Cases that call SetLock each pass their own angle: 45 here, 75 on level 14
                    // and 90 on level 17.
                    shim.SetLock(45);
                    finish.SetPosition(GameCanvas.FinishWidth, 3.75f);

                    Stars[0].GetComponent<Star>().SetPosition(5, 5.7f);
                    Stars[1].GetComponent<Star>().SetPosition(5.5f, 8.25f);
                    Stars[2].GetComponent<Star>().SetPosition(3, 6);
                    #region Tutorial
                    {
                        GameObject tutor = GameUtils.CreateObject(new GameObject(), Canvas, 0);
                        tutor.name = "Tutor";
                        Image image = tutor.AddComponent<Image>();
                        image.sprite = ObjectsSprites.Instance.Rotatable.GetComponent<Image>().sprite;
                        image.color = new Color32(255, 255, 255, 100);
                        BaseGameObject t = tutor.AddComponent<BaseGameObject>();
                        // The tutor starts at the second bar's center, (7.5, 7.5), and moves 3.75
                        // up to (7.5, 11.25).
                        t.SetPosition(7.5f, 7.5f);
                        t.SetScaleCircle(GameCanvas.ShimWidth * .5f, 0);
                        {
                            MovableTo tutorMover = tutor.AddComponent<MovableTo>();
                            tutorMover.Delay = 0.5f;
                            tutorMover.Positions = new Vector2[]
                            {
                                new Vector2(7.5f, 7.5f),
                                new Vector2(7.5f, 11.25f)
                            };
                            tutorMover.OnMove = () =>
                            {
                                if(!tutorMover.IsReversing)
                                    Instance.TrailPrefab.transform.position = cam.ScreenPointToRay(tutor.transform.position).GetPoint(0.1f);
                            };
                            tutorMover.HasReverse = true;
                            tutorMover.Speed = 800;
                        }
                        // This is the third copy of the tutorial cleanup handler. Like the others,
                        // it replaces OnLoadLevel and clears itself after removing the tutor.
                        OnLoadLevel = () =>
                        {
                            if (tutor != null)
                                Destroy(tutor);
                            OnLoadLevel = null;
                        };
                    }
                    #endregion
                    return true;
                }
            // Level 12 has a 10-long IsDiable bar at 135 degrees, a spinning 5-long bar near x 0
            // and y 15, another IsDiable bar at 135 degrees, and a plain 5-long bar at 135 degrees
            // that is near the finish.
            case 12:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(10, 10 / 15f, 1);
                    gameObj.SetPosition(2.5f, 9);
                    gameObj.IsDiable = true;
                    first.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    // The spinning bar's center is 2.5/sqrt(2) ≈ 1.77 in from x 0 and down from y
                    // 15. When the bar is turned 45 degrees, its 2.5 half-length ends land on x 0
                    // and on y 15.
                    gameObj.SetPosition(2.5f / Mathf.Sqrt(2), 15f - 2.5f / Mathf.Sqrt(2));
                    Rotatable rotater = second.AddComponent<Rotatable>();
                    rotater.ThisAxis = true;
                    rotater.Speed = 90;

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(8, 9.45f);
                    third.transform.rotation = Quaternion.Euler(0, 0, 135);
                    gameObj.IsDiable = true;

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 / 15f, 1);
                    gameObj.SetPosition(8.5f, 13.650001f);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    shim.SetPosition(5f, GameCanvas.ShimWidth);
                    shim.Collisions = 3;
                    finish.SetPosition(8.6f, 11.7f);

                    Stars[0].GetComponent<Star>().SetPosition(7, 7.5f);
                    // 11 + 1/4f is 11.25 and 13f + 1/5f is 13.2. The f suffix keeps these
                    // divisions in floats; 1/4 on its own would be the integer 0.
                    Stars[1].GetComponent<Star>().SetPosition(2.30f, 11 + 1 / 4f);
                    Stars[2].GetComponent<Star>().SetPosition(5f, 13f + 1 / 5f);
                    return true;
                }
            // Level 13 sizes its four bars from local factors: the length is 10*0.3*sqrt(1.8) ≈
            // 4.02 and the thickness is 10/19 ≈ 0.53. offCenter 0.63 gives x = 6.3 and 10*(1 -
            // 0.63) = 3.7. The centers come to (6.3, 7.76), (3, 4.5), (3.7, 10.24) and (6.3,
            // 10.24); the second bar is flat and the rest are at 45 or 135 degrees.
            case 13:
                {
                    float length = 19; // Делитель длины экрана

                    float lghts = 0.3f; // Насколько длинны внешние блоки относительно длины экрана
                    float koeff = 1.8f; // Во сколько раз внещние блоки толще внутреней
                    float offCenter = 0.63f; // Насколько смещины центали сверху и снизу

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(10 * offCenter, 7.5f + 10 / length / 2);
                    first.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(3, 4.5f);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(10 * (1 - offCenter), 7.5f + 10 * lghts - 10 / length / 2);
                    third.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(10 * offCenter, 7.5f + 10 * lghts - 10 / length / 2);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    // The shim is scaled again to 0.85 ShimWidth, with 1.3 as the second argument,
                    // replacing the size set before the switch.
                    shim.SetScaleCircle(GameCanvas.ShimWidth * 0.85f, 1.3f);
                    shim.SetPosition(8.5f, 7.05f);
                    shim.Collisions = 5;
                    // The finish is at (5, 7.5 + 10*0.3/2) = (5, 9), between the lower bar near y
                    // 7.76 and the upper pair near 10.24.
                    finish.SetPosition(5, 7.5f + 10 * lghts / 2);

                    Stars[0].GetComponent<Star>().SetPosition(5, 13.5f);
                    Stars[1].GetComponent<Star>().SetPosition(2.2f, 10.5f);
                    Stars[2].GetComponent<Star>().SetPosition(2f, 6f);
                    return true;
                }
            // Level 14 has three IsRotatable bars, each 10*0.4 = 4 long and 10*0.05 = 0.5 thick.
            // Two are at y 11.25 (x 2.5 and 7.5) and one is at (2.5, 4.5), on the same row as the
            // shim at (6.5, 4.5).
            case 14:
                {
                    float lghts = 0.4f; // Насколько длинны блоки относительно длины экрана
                    float height = 0.05f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts, 10 * height, 1);
                    gameObj.SetPosition(7.5f, 11.25f);
                    gameObj.IsRotatable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts, 10 * height, 1);
                    gameObj.SetPosition(2.5f, 11.25f);
                    gameObj.IsRotatable = true;

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lghts, 10 * height, 1);
                    gameObj.SetPosition(2.5f, 4.5f);
                    gameObj.IsRotatable = true;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                    };

                    shim.SetPosition(6.5f, 4.5f);
                    shim.Collisions = 3;
                    shim.SetLock(75f);
                    finish.SetPosition(5, 6.75f);

                    Stars[0].GetComponent<Star>().SetPosition(7f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5, 10.2f);
                    Stars[2].GetComponent<Star>().SetPosition(2.3f, 6f);
                    return true;
                }
            // Level 15 bars are 10*0.07 = 0.7 thick. The upright first bar, 5.4 long and centered
            // at y 2.7, spans y 0 to 5.4. The upright second and fifth bars, 4.2 long at y 12.9,
            // span 10.8 to 15. Two flat 5-long bars are centered at x 2.5 and x 7.5.
            case 15:
                {
                    float height = 0.07f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(5.4f, 10 * height, 1);
                    gameObj.SetPosition(5f, 2.7f);
                    gameObj.IsDiable = true;
                    first.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.2f, 10 * height, 1);
                    gameObj.SetPosition(5f, 12.900001f);
                    gameObj.IsDiable = true;
                    second.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 * height, 1);
                    gameObj.SetPosition(2.5f, 10.5f);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 10 * height, 1);
                    gameObj.SetPosition(7.5f, 4.5f);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fifth.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.2f, 10 * height, 1);
                    // 10 - 10*height/2 = 9.65, so the upright fifth bar's 0.7 width ends exactly
                    // on x 10.
                    gameObj.SetPosition(10 - 10 * height / 2, 12.900001f);
                    gameObj.IsDiable = true;
                    fifth.transform.rotation = Quaternion.Euler(0, 0, 90);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth,
                    };

                    shim.SetPosition(3.7f, 3.75f);
                    shim.Collisions = 6;
                    finish.SetPosition(6f, 12.75f);

                    Stars[0].GetComponent<Star>().SetPosition(7, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 9.45f);
                    Stars[2].GetComponent<Star>().SetPosition(2.3f, 6f);
                    return true;
                }
            // Level 16 has a flat IsDiable bar 3.5 long, centered at x 1.75, which spans x 0 to
            // 3.5 at y 5.25. It also has an upright IsDestroyable bar 9 long at (3.5, 9.75), which
            // spans y 5.25 to 14.25. The two bars meet at (3.5, 5.25) in an L shape.
            case 16:
                {
                    float height = 0.07f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(3.5f, 10 * height, 1);
                    gameObj.SetPosition(1.75f, 5.25f);
                    gameObj.IsDiable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(9, 10 * height, 1);
                    gameObj.SetPosition(3.5f, 9.75f);
                    gameObj.IsDestroyable = true;
                    second.transform.rotation = Quaternion.Euler(0, 0, 90);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(3.1999998f, 2.55f);
                    shim.Collisions = 5;
                    // The finish is left of the upright bar at x 3.5, and the shim starts below
                    // the flat one.
                    finish.SetPosition(1.1999999f, 8.25f);

                    Stars[0].GetComponent<Star>().SetPosition(7f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 9.45f);
                    Stars[2].GetComponent<Star>().SetPosition(2.5f, 12f);
                    return true;
                }
            // Level 17 bars are 10*0.04 = 0.4 thick. One is IsRotatable. One gets
            // SetMovable(false, true) and is turned 45 degrees. One is fixed at 150 degrees. The
            // last is 6 long and IsDiable at (3, 7.5), spanning x 0 to 6.
            case 17:
                {
                    float height = 0.04f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    CollisionObject gameObj = first.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(2f, 5.85f);
                    gameObj.IsRotatable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = second.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(8f, 9f);
                    gameObj.SetMovable(false, true);
                    second.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = third.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(8f, 12.75f);
                    third.transform.rotation = Quaternion.Euler(0, 0, 150);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    gameObj = fourth.GetComponent<CollisionObject>();
                    gameObj.SetScale(6, 10 * height, 1);
                    gameObj.SetPosition(3f, 7.5f);
                    gameObj.IsDiable = true;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    shim.SetPosition(2.7f, 2.55f);
                    shim.SetLock(90f);
                    shim.Collisions = 5;
                    // 30 / 6f is 5, so the finish is centered horizontally at y 9.75.
                    finish.SetPosition(30 / 6f, 9.75f);

                    Stars[0].GetComponent<Star>().SetPosition(8f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 4.7999997f);
                    Stars[2].GetComponent<Star>().SetPosition(2.5f, 11.25f);
                    return true;
                }
            // Level 18 reuses one el variable for each new object so the setup lines read the
            // same, while the named variables keep each object for the CollisionObjects list. The
            // upright IsDiable first bar, 4.5 long at (5, 2.25), spans y 0 to 4.5. It separates
            // the shim at x 3.1 from the finish at x 7, both at y 2.55.
            case 18:
                {
                    float height = 0.04f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 * height, 1);
                    gameObj.SetPosition(5f, 2.25f);
                    gameObj.IsDiable = true;
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 10 * height, 1);
                    // The second and third bars form a V around x 5 at y 6: the one at x 4 is
                    // turned 135 degrees and the one at x 6 is turned 45.
                    gameObj.SetPosition(4f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 10 * height, 1);
                    gameObj.SetPosition(6f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 10 * height, 1);
                    // 1 + 2/4 = 1.5 and 8.5 mirror the outer V blocks around x = 5.
                    gameObj.SetPosition(1 + 2f / 4f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 10 * height, 1);
                    gameObj.SetPosition(8 + 2f / 4f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject sixth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = sixth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6, 10 * height, 1);
                    // The two 6-long bars at y 12.6 mirror each other around x 5, at x 2 and x 8,
                    // with the opposite angles 45 and 135.
                    gameObj.SetPosition(2f, 12.599999f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject seventh = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = seventh;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6, 10 * height, 1);
                    gameObj.SetPosition(8f, 12.599999f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth,
                        sixth,
                        seventh,
                    };

                    // The shim is shrunk to 0.7 ShimWidth with 1.3 as the second argument, and it
                    // is given a Collisions value of 8.
                    shim.SetScaleCircle(GameCanvas.ShimWidth * .7f, 1.3f);
                    shim.SetPosition(3.1f, 2.55f);
                    shim.Collisions = 8;
                    finish.SetPosition(7, 2.55f);

                    Stars[0].GetComponent<Star>().SetPosition(8f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 11 + 1 / 4f);
                    Stars[2].GetComponent<Star>().SetPosition(2.5f, 11.25f);
                    return true;
                }
            // Level 19 has an upright 4.5-long bar at (4.5, 2.25), spanning y 0 to 4.5, next to
            // the shim at (3.5, 2.55). The only IsDestroyable bar is the 45-degree one at (3.3,
            // 12), 1.8 to the right of the finish at (1.5, 12).
            case 19:
                {
                    float height = 0.04f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 10 * height, 1);
                    gameObj.SetPosition(4.5f, 2.25f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(2, 10 * height, 1);
                    gameObj.SetPosition(1f, 10.5f);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(3.3000002f, 12f);
                    gameObj.IsDestroyable = true;
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(8f, 12f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 10 * height, 1);
                    gameObj.SetPosition(8f, 3f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth
                    };

                    // The shim is rescaled to 0.8 ShimWidth with 1.3 as the second argument.
                    shim.SetScaleCircle(GameCanvas.ShimWidth * .8f, 1.3f);
                    shim.SetPosition(3.5f, 2.55f);
                    shim.Collisions = 8;
                    finish.SetPosition(1.5f, 12f);

                    Stars[0].GetComponent<Star>().SetPosition(8f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 11.25f);
                    Stars[2].GetComponent<Star>().SetPosition(3.3000002f, 7.5f);
                    return true;
                }
            // Level 20 builds a vertical corridor. Two upright walls 0.6 thick at x 3.7 and 6.3
            // leave an opening from x 4.0 to 6.0, exactly 2 wide. The third bar, 2 long at (5,
            // 12), fills that opening as an IsDestroyable plug below the finish at (5, 13.5).
            case 20:
                {
                    float height = 0.06f; // Высота блоков

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    // This wall is 15 long and centered at y 7.5, so it spans the full height, 0
                    // to 15.
                    gameObj.SetScale(15, 10 * height, 1);
                    gameObj.SetPosition(3.7f, 7.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    // 10 * 30 = 300 long and centered at y 7.5, so this wall reaches 150 units
                    // past each end of the 15-unit height.
                    gameObj.SetScale(10 * 30, 10 * height, 1);
                    gameObj.SetPosition(6.3f, 7.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(2, 10 * height, 1);
                    gameObj.SetPosition(5f, 12f);
                    gameObj.IsDestroyable = true;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                    };

                    shim.SetPosition(5f, 1.5f);
                    shim.Collisions = 2;
                    finish.SetPosition(5f, 13.5f);

                    // The three stars line the corridor at x 5, 3 apart from y 4.5 to 10.5,
                    // between the shim at 1.5 and the plug at 12.
                    Stars[0].GetComponent<Star>().SetPosition(5f, 4.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 7.5f);
                    Stars[2].GetComponent<Star>().SetPosition(5f, 10.5f);
                    return true;
                }
            // Level 21 uses CustomObjectPrefab1 for its corner blocks. With height 0.15 and
            // lengthIndex 0.3, each block is 3 by 1.5. Centers at (10, 0.75), (9.25, 15), (0,
            // 14.25) and (0, 4.95) put half of each block past a screen edge; the blocks are
            // turned 0, 90, 180 and 0 degrees.
            case 21:
                {
                    float height = 0.15f; // Высота блоков
                    float lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject first = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10, 10 * height / 2);

                    GameObject second = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10 - 10 * height / 2, 15);
                    second.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(0, 15 - 10 * height / 2);
                    third.transform.rotation = Quaternion.Euler(0, 0, 180);

                    GameObject fourth = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(0, 4.9500003f);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 0);
                    #region right asteroids
                    // height is reassigned to 0.1, so the next three blocks are 2 by 1.
                    // lengthIndex has to be recomputed here because it was copied from the old
                    // height value, not linked to it.
                    height = 0.1f; // Высота блоков
                    lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject fifth = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(7.5f, 4.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 225);

                    GameObject sixth = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = sixth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(7.5f, 10.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 315);

                    GameObject seventh = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = seventh;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(2.5f, 10.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    // eighth uses the ordinary bar prefab. It is 8 long, 0.5 thick and IsDiable,
                    // centered at (3.9, 4.05), so it spans x -0.1 to 7.9.
                    GameObject eighth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = eighth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(8, 0.5f, 1);
                    gameObj.SetPosition(3.8999999f, 4.05f);
                    gameObj.IsDiable = true;
                    #endregion
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth,
                        seventh,
                        eighth,
                    };

                    // The shim starts at (ShimWidth, 0.8 ShimWidth) with a Collisions value of 7.
                    shim.SetPosition(GameCanvas.ShimWidth, GameCanvas.ShimWidth * .8f);
                    shim.Collisions = 7;
                    finish.SetPosition(3f, 7.7999997f);

                    Stars[0].GetComponent<Star>().SetPosition(5f, 13.5f);
                    Stars[1].GetComponent<Star>().SetPosition(4f, 5.25f);
                    Stars[2].GetComponent<Star>().SetPosition(5f, 9.75f);
                    return true;
                }
            // Level 22 keeps three of level 21's corner blocks in the same spots. It adds two
            // moving bars that mirror each other through the screen center (5, 7.5). eighth
            // travels between (8.5, 0) and (8.5, 7.5), and ninth between (1.5, 15) and (1.5, 7.5),
            // so both turn back at mid-height.
            case 22:
                {
                    float height = 0.15f; // Высота блоков
                    float lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject first = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10, 10 * height / 2);

                    GameObject second = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10 - 10 * height / 2, 15);
                    second.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(0, 15 - 10 * height / 2);
                    third.transform.rotation = Quaternion.Euler(0, 0, 180);
                    #region right asteroids
                    GameObject seventh = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = seventh;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(7, 0.45f, 1);
                    gameObj.SetPosition(3.5f, 5.25f);
                    gameObj.IsDiable = true;

                    GameObject eighth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = eighth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 0.45f, 1);
                    gameObj.SetPosition(8.5f, 0);
                    MovableTo eighthMover = eighth.AddComponent<MovableTo>();
                    eighthMover.Positions = new Vector2[]
                    {
                        new Vector2(8.5f, 0),
                        new Vector2(8.5f, 7.5f),
                    };
                    // Here Delays has the same length as Positions, 0.7 and then 0, where the
                    // tutorials set a single Delay.
                    eighthMover.Delays = new float[]
                    {
                        0.7f,
                        0,
                    };
                    eighthMover.HasReverse = true;
                    eighthMover.Speed = 800f;

                    GameObject ninth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = ninth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 0.45f, 1);
                    gameObj.SetPosition(1.5f, 15);
                    MovableTo ninthMover = ninth.AddComponent<MovableTo>();
                    ninthMover.Positions = new Vector2[]
                    {
                        new Vector2(1.5f, 15),
                        new Vector2(1.5f, 7.5f),
                    };
                    ninthMover.Delays = new float[]
                    {
                        0.7f,
                        0,
                    };
                    ninthMover.HasReverse = true;
                    ninthMover.Speed = 800f;

                    GameObject tenth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = tenth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(5f, 0.45f, 1);
                    // tenth is upright and IsDiable, 5 long at (7, 7.5), spanning y 5 to 10.
                    gameObj.SetPosition(7, 7.5f);
                    gameObj.IsDiable = true;
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);
                    #endregion
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        seventh,
                        eighth,
                        ninth,
                        tenth,
                    };

                    shim.SetPosition(GameCanvas.ShimWidth * 2f, 1.5f);
                    shim.Collisions = 4;
                    finish.SetPosition(1.7f, 6.2999997f);

                    Stars[0].GetComponent<Star>().SetPosition(9f, 7.5f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 13.8f);
                    Stars[2].GetComponent<Star>().SetPosition(1.7f, 8.25f);
                    return true;
                }
            // Level 23 uses height 0.21, which makes the custom blocks 4.2 by 2.1. One hangs half
            // past the top edge near x 10 and one half past x 0 near the top. 10 / 10 is integer
            // division giving 1, and 30 / 6 gives 5, so those positions are whole numbers.
            case 23:
                {
                    float height = 0.21f; // Высота блоков
                    float lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject first = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10 - 10 * height / 2, 15);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(0, 15 - 10 * height / 2);
                    second.transform.rotation = Quaternion.Euler(0, 0, 180);
                    #region right asteroids
                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 0.59999996f, 1);
                    gameObj.SetPosition(10 / 10, 10.5f);
                    third.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 0.59999996f, 1);
                    gameObj.SetPosition(7.5f, 10.5f);
                    fourth.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3f, 0.45f, 1);
                    gameObj.SetPosition(8.5f, 4.5f);
                    // fifth slides horizontally from (8.5, 4.5) to (1.5, 4.5), a distance of 7,
                    // with delays 0.3 and 0.1.
                    MovableTo fifthMover = fifth.AddComponent<MovableTo>();
                    fifthMover.Positions = new Vector2[]
                    {
                       new Vector2(8.5f, 4.5f),
                       new Vector2(1.5f, 4.5f),
                    };
                    fifthMover.Delays = new float[]
                    {
                        0.3f,
                        0.1f,
                    };
                    fifthMover.HasReverse = true;
                    fifthMover.Speed = 800f;

                    GameObject sixth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = sixth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3, 0.45f, 1);
                    gameObj.SetPosition(30 / 6, 4.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);
                    // The fifthMover variable is reused for sixth's own MovableTo. sixth is turned
                    // upright and travels from (5, 4.5) up to (5, 13.5) with the same delays and
                    // speed.
                    fifthMover = sixth.AddComponent<MovableTo>();
                    fifthMover.Positions = new Vector2[]
                    {
                       new Vector2(30 / 6, 4.5f),
                       new Vector2(30 / 6, 13.5f),
                    };
                    fifthMover.Delays = new float[]
                    {
                        0.3f,
                        0.1f,
                    };
                    fifthMover.HasReverse = true;
                    fifthMover.Speed = 800f;

                    #endregion
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth,
                        sixth,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 5;
                    finish.SetPosition(8.5f, 11.7f);

                    Stars[0].GetComponent<Star>().SetPosition(7.5f, 6.75f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 13.8f);
                    Stars[2].GetComponent<Star>().SetPosition(3.7f, 9.75f);
                    return true;
                }
            // Level 24 replaces level 23's sliding bars with RotatableTo components that have
            // HasReverse set and Speed 1. Third and fourth each have one target angle of -45 and
            // two delays. Fifth has two angles, 90 and then -180. Sixth, upright and 5.5 long at
            // (5, 3.3), spans y 0.55 to 6.05 and gets no mover.
            case 24:
                {
                    float height = 0.21f; // Высота блоков
                    float lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject first = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(10 - 10 * height / 2, 15);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject second = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(0, 15 - 10 * height / 2);
                    second.transform.rotation = Quaternion.Euler(0, 0, 180);
                    #region right asteroids
                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 0.59999996f, 1);
                    gameObj.SetPosition(1, 6);
                    RotatableTo thirdMover = third.AddComponent<RotatableTo>();
                    thirdMover.Angles = new float[] { -45 };
                    thirdMover.Delays = new float[] { 0.5f, 0.2f };
                    thirdMover.HasReverse = true;
                    thirdMover.Speed = 1;

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4.5f, 0.59999996f, 1);
                    gameObj.SetPosition(7.5f, 10.5f);
                    thirdMover = fourth.AddComponent<RotatableTo>();
                    thirdMover.Angles = new float[] { -45 };
                    thirdMover.Delays = new float[] { 0.5f, 0.2f };
                    thirdMover.HasReverse = true;
                    thirdMover.Speed = 1;

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(3f, 0.45f, 1);
                    gameObj.SetPosition(8.5f, 4.5f);
                    thirdMover = fifth.AddComponent<RotatableTo>();
                    thirdMover.Angles = new float[] { 90, -180 };
                    thirdMover.Delays = new float[] { 0.5f, 0.2f };
                    thirdMover.HasReverse = true;
                    thirdMover.Speed = 1;

                    GameObject sixth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = sixth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(5.5f, 0.45f, 1);
                    gameObj.SetPosition(5, 3.3f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    #endregion
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                        fifth,
                        sixth,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 5;
                    finish.SetPosition(8.5f, 11.7f);

                    Stars[0].GetComponent<Star>().SetPosition(1.5f, 11.25f);
                    Stars[1].GetComponent<Star>().SetPosition(5f, 13.8f);
                    Stars[2].GetComponent<Star>().SetPosition(3.3000002f, 6.75f);
                    return true;
                }
            // Level 25 adds a PointGravity with diameter 5.5 at (5, 6.3), Force 60 and
            // IsOuterGravity off. The well is not put in CollisionObjects, which holds only the
            // 2.4-long bar at (8.8, 6.3), on the same row as the well's center.
            case 25:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(2.3999999f, 0.59999996f, 1);
                    gameObj.SetPosition(8.8f, 6.2999997f);

                    GameObject second = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0);
                    el = second;
                    PointGravity gravity = el.GetComponent<PointGravity>();
                    gravity.Diameter = 5.5f;
                    gravity.SetPosition(5f, 6.2999997f);
                    gravity.IsOuterGravity = false;
                    gravity.Force = 60f;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 0;
                    finish.SetPosition(8.5f, 13.2f);

                    Stars[0].GetComponent<Star>().SetPosition(4.3f, 9.75f);
                    Stars[1].GetComponent<Star>().SetPosition(6f, 10.5f);
                    Stars[2].GetComponent<Star>().SetPosition(7.2000003f, 12f);
                    return true;
                }
            // Level 26's first bar is 30/3 = 10 long at (5, 10.5), so it spans the full width from
            // x 0 to 10. The shim, the gravity well (diameter 30/10 = 3) and one portal are below
            // it. The finish and the other portal are above it.
            case 26:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 3, 0.59999996f, 1);
                    gameObj.SetPosition(5, 10.5f);

                    GameObject second = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0);
                    el = second;
                    PointGravity gravity = el.GetComponent<PointGravity>();
                    gravity.Diameter = 30 / 10;
                    gravity.SetPosition(5.5f, 4.5f);
                    gravity.IsOuterGravity = false;
                    gravity.Force = 60f;

                    GameObject third = GameUtils.CreateObject(PortalPrefab, Canvas, 0);
                    el = third;
                    Portal portal = el.GetComponent<Portal>();
                    portal.SetScaleCircle(2, 1);
                    portal.SetPosition(2, 15 / 2f);

                    GameObject fourth = GameUtils.CreateObject(PortalPrefab, Canvas, 0);
                    el = fourth;
                    Portal portal2 = el.GetComponent<Portal>();
                    portal2.SetScaleCircle(2, 1);
                    portal2.SetPosition(8, 12.75f); 

                    // Each portal names the other as NextPortal, making a two-way pair. Both links
                    // are assigned because a link on one portal does not set the other.
                    portal.NextPortal = portal2;
                    portal2.NextPortal = portal;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 0;
                    finish.SetPosition(1.5f, 12.75f);

                    Stars[0].GetComponent<Star>().SetPosition(4.2f, 6.75f);
                    Stars[1].GetComponent<Star>().SetPosition(4, 12.75f);
                    Stars[2].GetComponent<Star>().SetPosition(6.2f, 12.75f);
                    return true;
                }
            // Level 27's four diagonal bars are 10/3.5*sqrt(1.8) ≈ 3.83 long and 10/22 ≈ 0.45
            // thick, placed around (5, 7.5) at x 3.5 and 6.5 and y 6 and 9. Fifth (20/2 = 10 long)
            // and sixth (30/2 = 15 long, upright) are both centered on (5, 7.5). Together they
            // form a cross that spans the full width and height and splits the area into four
            // quadrants.
            case 27:
                {
                    float height = 3.5f; // Высота блоков
                    float length = 22;
                    float koeff = 1.8f;

                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / height * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(13 / 2f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / height * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(7 / 2f, 6f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / height * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(7 / 2f, 9f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 45);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 / height * Mathf.Sqrt(koeff), 10 / length, 1);
                    gameObj.SetPosition(13 / 2f, 9f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    GameObject fifth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fifth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(20 / 2, 0.59999996f, 1);
                    gameObj.SetPosition(5f, 7.5f);

                    GameObject sixth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = sixth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 2, 0.59999996f, 1);
                    gameObj.SetPosition(5f, 7.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    // The six portals are each 10*0.15 = 1.5 across. 10*lghts/2 = 0.75 places an
                    // edge portal flush with a screen edge; portal1 at (0.75, 5.25) touches x 0.
                    float lghts = 0.15f;
                    Portal portal1 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal1.SetScaleCircle(10 * lghts, 1);
                    portal1.SetPosition(10 * lghts / 2, 5.25f);

                    Portal portal2 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal2.SetScaleCircle(10 * lghts, 1);
                    portal2.SetPosition(10 - 10 * lghts / 2, 5.25f);

                    Portal portal3 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal3.SetScaleCircle(10 * lghts, 1);
                    portal3.SetPosition(7f, 10 * lghts / 2);

                    Portal portal4 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal4.SetScaleCircle(10 * lghts, 1);
                    portal4.SetPosition(7.5f, 15 - 10 * lghts / 2);

                    Portal portal5 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal5.SetScaleCircle(10 * lghts, 1);
                    portal5.SetPosition(10 - 10 * lghts / 2, 9.75f);

                    Portal portal6 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal6.SetScaleCircle(10 * lghts, 1);
                    portal6.SetPosition(10 * lghts / 2, 9.75f);

                    // The links form one cycle, 1 to 2 to 3 to 4 to 5 to 6 and back to 1. Portal1
                    // shares the shim's quadrant and leads to portal2 at (9.25, 5.25). Portal3, at
                    // (7, 0.75) in that same quadrant, leads to portal4 at (7.5, 14.25). Portal5,
                    // next to portal4's quadrant at (9.25, 9.75), leads to portal6 at (0.75,
                    // 9.75), in the finish's quadrant.
                    portal1.NextPortal = portal2;
                    portal2.NextPortal = portal3;
                    portal3.NextPortal = portal4;
                    portal4.NextPortal = portal5;
                    portal5.NextPortal = portal6;
                    portal6.NextPortal = portal1;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                    };

                    shim.SetPosition(3f, 1.5f);
                    shim.Collisions = 5;
                    finish.SetPosition(3f, 13.5f);

                    Stars[0].GetComponent<Star>().SetPosition(7f, 4.5f);
                    Stars[1].GetComponent<Star>().SetPosition(3f, 10.5f);
                    Stars[2].GetComponent<Star>().SetPosition(7f, 10.5f);
                    return true;
                }
            // Level 28 places three gravity wells. The first has diameter 4.5 at (5.5, 6.3) with
            // IsOuterGravity off. The other two have diameter 3 and Force 120 and 150, and leave
            // IsOuterGravity at the prefab's value. The last is centered at (4.7, 30/2f = 15), on
            // the top edge.
            case 28:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(2.3999999f, 0.59999996f, 1);
                    gameObj.SetPosition(8.8f, 10.5f);

                    GameObject second = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0);
                    el = second;
                    PointGravity gravity = el.GetComponent<PointGravity>();
                    gravity.Diameter = 4.5f;
                    gravity.SetPosition(5.5f, 6.2999997f);
                    gravity.IsOuterGravity = false;
                    gravity.Force = 60f;

                    gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 3;
                    gravity.SetPosition(2.5f, 12);
                    gravity.Force = 120f;

                    gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 3;
                    gravity.SetPosition(4.7f, 30 / 2f);
                    gravity.Force = 150f;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 0;
                    finish.SetPosition(8.5f, 13.2f);

                    Stars[0].GetComponent<Star>().SetPosition(4.5f, 9.75f);
                    Stars[1].GetComponent<Star>().SetPosition(5.4f, 12f);
                    Stars[2].GetComponent<Star>().SetPosition(7.2000003f, 13.05f);
                    return true;
                }
            // Level 29 centers two wells on the side edges: diameter 5.5 at (0, 7.5) with Force
            // 60, and diameter 6.5 at (10, 12) with Force 200. The 30/7.5 = 4-long bar at (2,
            // 11.25) spans x 0 to 4, just below the finish at (1.5, 13.65).
            case 29:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6.3999996f, 0.59999996f, 1);
                    gameObj.SetPosition(6.8f, 15 / 2f);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 7.5f, 0.59999996f, 1);
                    gameObj.SetPosition(2, 11 + 1 / 4f);

                    PointGravity gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 5.5f;
                    gravity.SetPosition(0, 7.5f);
                    gravity.Force = 60f;

                    gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 6.5f;
                    gravity.SetPosition(10f, 12);
                    gravity.Force = 200f;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 0;
                    finish.SetPosition(1.5f, 13.650001f);

                    Stars[0].GetComponent<Star>().SetPosition(4.3f, 9.75f);
                    Stars[1].GetComponent<Star>().SetPosition(6, 10.5f);
                    Stars[2].GetComponent<Star>().SetPosition(3.5f, 13.2f);
                    return true;
                }
            // Level 30 has a 10-long IsDiable bar at y 14.7 across the full width, whose 0.6
            // thickness ends at y 15. Two upright walls 6.9 long, at x 5 and x 0.1, span y 0 to
            // 6.9. The shim starts right of the wall at x 5, the finish at (2.5, 1.2) sits between
            // the two walls, and a Force 40 well sits at the center.
            case 30:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10f, 0.59999996f, 1);
                    gameObj.SetPosition(5, 14.700001f);
                    gameObj.IsDiable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6.9f, 0.59999996f, 1);
                    gameObj.SetPosition(5f, 3.45f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6.9f, 0.59999996f, 1);
                    gameObj.SetPosition(0.099999994f, 3.45f);
                    gameObj.IsDiable = true;
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 0.29999998f, 1);
                    // 30 / 3.75f is 8.
                    gameObj.SetPosition(30 / 3.75f, 11.25f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);

                    PointGravity gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 5.5f;
                    gravity.SetPosition(5, 7.5f);
                    gravity.IsOuterGravity = false;
                    gravity.Force = 40f;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    shim.SetPosition(7.5f, 1.5f);
                    shim.Collisions = 2;
                    finish.SetPosition(2.5f, 1.1999999f);

                    Stars[0].GetComponent<Star>().SetPosition(8.5f, 9f);
                    Stars[1].GetComponent<Star>().SetPosition(2.5f, 5.25f);
                    Stars[2].GetComponent<Star>().SetPosition(2.5f, 3f);
                    return true;
                }
            // Level 31's third bar is upright and 14.25 long at (0.2, 6.45), so it spans y -0.675
            // to 13.575. The first bar runs the full width at y 13.5, and the second, upright at x
            // 5, spans y 0 to 6.9.
            case 31:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10f, 0.59999996f, 1);
                    gameObj.SetPosition(5, 13.5f);

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(6.9f, 0.59999996f, 1);
                    gameObj.SetPosition(5, 3.45f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(14.25f, 0.59999996f, 1);
                    gameObj.SetPosition(0.19999999f, 6.4500003f);
                    gameObj.IsDiable = true;
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(5, 0.29999998f, 1);
                    gameObj.SetPosition(7.5f, 10.65f);
                    // The fourth bar turns -90 degrees and back with HasReverse set. Instead of a
                    // single Speed it takes a two-entry Speeds array, 5 and 2, alongside Delays of
                    // 0 and 0.2.
                    RotatableTo fourthMover = el.AddComponent<RotatableTo>();
                    fourthMover.Angles = new float[]
                    {
                        -90,
                    };
                    fourthMover.Delays = new float[]
                    {
                        0,
                        0.2f,
                    };
                    fourthMover.HasReverse = true;
                    fourthMover.Speeds = new float[]
                    {
                        5,
                        2
                    };

                    // A Forcible one ShimWidth square at (7, 4.5), with Angle -45 and Force 2. It
                    // is not added to CollisionObjects.
                    GameObject fifth = GameUtils.CreateObject(ForciblePrefab, Canvas, 0);
                    el = fifth;
                    Forcible forcible = el.GetComponent<Forcible>();
                    forcible.SetPosition(7, 4.5f);
                    forcible.SetScale(GameCanvas.ShimWidth, GameCanvas.ShimWidth, 1);
                    forcible.Angle = -45;
                    forcible.Force = 2;

                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third, 
                        fourth,
                    };

                    shim.SetPosition(2.5f, 1.5f);
                    shim.Collisions = 2;
                    finish.SetPosition(10f - GameCanvas.FinishWidth / 2, 1.5f);

                    Stars[0].GetComponent<Star>().SetPosition(7.7999997f, 3f);
                    // 30 / 5f is 6, so the last two stars share y 6.
                    Stars[1].GetComponent<Star>().SetPosition(30 / 5f, 30 / 5f);
                    Stars[2].GetComponent<Star>().SetPosition(3.5f, 30 / 5f);
                    return true;
                }
            // Level 32 lines the full left edge with wall1, 0.3 thick and 15 long at x 0.15. wall2
            // at x 4 rises from y 0 to 6, and wall3 at x 7 hangs from y 9 to 15. These walls sit
            // between the shim at (1.5, 2.25) and the finish at (9, 13.5).
            case 32:
                {
                    GameObject wall1 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = wall1;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(0.29999998f, 15, 1);
                    gameObj.SetPosition(0.14999999f, 7.5f);
                    gameObj.IsDiable = true;

                    GameObject wall2 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = wall2;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(0.29999998f, 6, 1);
                    gameObj.SetPosition(4, 3);
                    gameObj.IsDiable = true;

                    GameObject wall3 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = wall3;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(0.29999998f, 6, 1);
                    gameObj.SetPosition(7, 12);
                    gameObj.IsDiable = true;

                    GameObject rotator = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = rotator;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(4, 0.29999998f, 1);
                    gameObj.SetPosition(8, 2.55f);
                    RotatableTo rotatorMover = el.AddComponent<RotatableTo>();
                    rotatorMover.Angles = new float[]
                    {
                        -90
                    };
                    rotatorMover.Delays = new float[]
                    {
                        0,
                        0.2f
                    };
                    rotatorMover.HasReverse = true;
                    rotatorMover.Speeds = new float[]
                    {
                        5,
                        2,
                    };
                    // IsTorque is set on this RotatableTo and on level 34's two flippers. Level
                    // 31's otherwise matching rotator leaves it unset.
                    rotatorMover.IsTorque = true;

                    GameObject forcibleObject = GameUtils.CreateObject(ForciblePrefab, Canvas, 0);
                    el = forcibleObject;
                    Forcible forcible = el.GetComponent<Forcible>();
                    forcible.SetPosition(5.5f, 7.5f);
                    forcible.SetScale(GameCanvas.ShimWidth * 1.4f, GameCanvas.ShimWidth * 1.4f, 1);
                    // Unlike level 31's Forcible, this one sets no Angle, so it keeps the prefab's
                    // value. It is 1.4 ShimWidth square with Force 0.15.
                    forcible.Force = 0.15f;

                    CollisionObjects = new GameObject[]
                    {
                        wall1,
                        wall2,
                        wall3, 
                        rotator,
                    };

                    shim.SetPosition(1.5f, 2.25f);
                    shim.Collisions = 3;
                    finish.SetPosition(9, 13.5f);

                    Stars[0].GetComponent<Star>().SetPosition(2.8999999f, 10.5f);
                    Stars[1].GetComponent<Star>().SetPosition(6, 4.5f);
                    Stars[2].GetComponent<Star>().SetPosition(9, 12);
                    return true;
                }
            // Level 33's v1 and v2 are 30/60f = 0.5 thick and 6.45 long at x 2. v1 spans y 0 to
            // 6.45 and v2 spans 8.55 to 15, leaving a 2.1 gap around y 7.5. The finish at (0.8,
            // 7.5) is left of the gap and the first star at (2.9, 7.5) is right of it.
            case 33:
                {
                    GameObject v1 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = v1;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 60f, 6.4500003f, 1);
                    gameObj.SetPosition(30 / 15f, 3.2250001f);
                    gameObj.IsDiable = true;

                    GameObject v2 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = v2;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 60f, 6.4500003f, 1);
                    gameObj.SetPosition(30 / 15f, 11.775001f);
                    gameObj.IsDiable = true;

                    float lghts = 0.15f; // Насколько длинны блоки относительно длины экрана
                    float koeff = lghts * 2;

                    GameObject h1 = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = h1;
                    gameObj = el.GetComponent<CollisionObject>();
                    // h1 to h3 are custom blocks, 10*0.3 = 3 by 10*0.15 = 1.5. h1 is centered on x
                    // 10 at y 6.75, so half of it lies past that edge.
                    gameObj.SetScale(10 * koeff, 10 * lghts, 1);
                    gameObj.SetPosition(10, 6.75f);

                    GameObject h2 = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = h2;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * koeff, 10 * lghts, 1);
                    gameObj.SetPosition(10 - 10 * lghts / 2, 15 - 10 * lghts);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);

                    GameObject h3 = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = h3;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * koeff, 10 * lghts, 1);
                    gameObj.SetPosition(3.5f, 12.599999f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 180);

                    GameObject rotatingBlock = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = rotatingBlock;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(5.5f, 0.29999998f, 1);
                    gameObj.SetPosition(6.8f, 9.75f);
                    gameObj.IsDiable = true;
                    // Four -90 steps, each with delay 0.2 and speed 4, add up to a full -360 turn.
                    // HasReverse is not set here, unlike the other RotatableTo setups.
                    RotatableTo rotatingBlockMover = el.AddComponent<RotatableTo>();
                    rotatingBlockMover.Angles = new float[]
                    {
                       -90,-90,-90,-90
                    };
                    rotatingBlockMover.Delays = new float[]
                    {
                       0.2f, 0.2f, 0.2f, 0.2f,
                    };
                    rotatingBlockMover.Speeds = new float[]
                    {
                       4, 4, 4, 4,
                    };
                    CollisionObjects = new GameObject[]
                    {
                        v1,
                        v2,
                        h1,
                        h2,
                        h3,
                        rotatingBlock,
                    };

                    shim.SetPosition(4.5f, 1.5f);
                    shim.Collisions = 3;
                    finish.SetPosition(0.79999995f, 30 / 4f);

                    Stars[0].GetComponent<Star>().SetPosition(2.8999999f, 30 / 4f);
                    Stars[1].GetComponent<Star>().SetPosition(30 / 4f, 12f);
                    Stars[2].GetComponent<Star>().SetPosition(8.8f, 9f);
                    return true;
                }
            // Level 34's first bar is 0.5 thick and 11.4 long at (5, 5.7), spanning y 0 to 11.4.
            // It separates the shim at (10/5f = 2, 1.5) from the finish at (30/3.75f = 8, 1.5).
            // The fourth bar, 10 long at y 14.85, lines the whole top edge.
            case 34:
                {
                    GameObject first = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = first;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 60f, 11.4f, 1);
                    gameObj.SetPosition(10 / 2, 5.7f);
                    gameObj.IsDiable = true;

                    GameObject second = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = second;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 10f, 0.29999998f, 1);
                    gameObj.SetPosition(1.5f, 14.85f);
                    RotatableTo secondMover = el.AddComponent<RotatableTo>();
                    secondMover.HasReverse = true;
                    // Around is converted to screen coordinates through ToScreenPosition. The bar
                    // is 3 long centered at x 1.5, so it spans 0 to 3, and the pivot at (3, 14.85)
                    // is its right end.
                    secondMover.Around = GameCanvas.ToScreenPosition(3f, 14.85f);
                    secondMover.Angles = new float[]
                    {
                        90,
                    };
                    secondMover.Delays = new float[]
                    {
                        0.1f,
                        0.8f,
                    };
                    secondMover.Speeds = new float[]
                    {
                        5,
                        2
                    };
                    secondMover.IsTorque = true;

                    GameObject third = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = third;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 10f, 0.29999998f, 1);
                    gameObj.SetPosition(9.85f, 13.5f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 90);
                    secondMover = el.AddComponent<RotatableTo>();
                    secondMover.HasReverse = true;
                    // The third bar is upright and 3 long at (9.85, 13.5), spanning y 12 to 15, so
                    // its pivot (9.85, 12) is its lower end. Its delays, 0.4 and 0.5, differ from
                    // the other flipper's 0.1 and 0.8.
                    secondMover.Around = GameCanvas.ToScreenPosition(9.85f, 12f);
                    secondMover.Angles = new float[]
                    {
                        90,
                    };
                    secondMover.Delays = new float[]
                    {
                        0.4f,
                        0.5f,
                    };
                    secondMover.Speeds = new float[]
                    {
                        5,
                        2
                    };
                    secondMover.IsTorque = true;

                    GameObject fourth = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = fourth;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 3f, 0.29999998f, 1);
                    gameObj.SetPosition(5, 14.85f);
                    gameObj.IsDiable = true;
                    CollisionObjects = new GameObject[]
                    {
                        first,
                        second,
                        third,
                        fourth,
                    };

                    shim.SetPosition(10 / 5f, 1.5f);
                    shim.Collisions = 3;
                    finish.SetPosition(30 / 3.75f, 30 / 20f);

                    Stars[0].GetComponent<Star>().SetPosition(2.6f, 15 / 2f);
                    Stars[1].GetComponent<Star>().SetPosition(30 / 3.75f, 10.5f);
                    Stars[2].GetComponent<Star>().SetPosition(30 / 3.75f, 4.5f);
                    return true;
                }
            // Level 35's v1 is 0.3 thick and 30/2f = 15 long at x 30/7.5f = 4, a full-height wall.
            // The shim at (5.6, 2.25) is on its right and the finish at (30/15f = 2, 12) is on its
            // left. h1, 10 long at y 14.85, lines the top.
            case 35:
                {
                    GameObject v1 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    GameObject el = v1;
                    CollisionObject gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(0.29999998f, 30 / 2f, 1);
                    gameObj.SetPosition(30 / 7.5f, 7.5f);

                    GameObject v2 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = v2;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 5f, 0.29999998f, 1);
                    gameObj.SetPosition(7, 10.50f);
                    gameObj.IsDiable = true;

                    GameObject h1 = GameUtils.CreateObject(CollisionObjectPrefab, Canvas, 0);
                    el = h1;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(30 / 3f, 0.29999998f, 1);
                    gameObj.SetPosition(5, 14.85f);

                    float height = (0.12f); // Высота блоков
                    // height 0.12 makes square1 10*0.24 = 2.4 by 1.2, turned 135 degrees.
                    float lengthIndex = height * 2; // Насколько длинны блоки относительно длины экрана

                    GameObject square1 = GameUtils.CreateObject(CustomObjectPrefab1, Canvas, 0);
                    el = square1;
                    gameObj = el.GetComponent<CollisionObject>();
                    gameObj.SetScale(10 * lengthIndex, 10 * height, 1);
                    gameObj.SetPosition(4.3f, 10.8f);
                    el.transform.rotation = Quaternion.Euler(0, 0, 135);
                    PointGravity gravity = GameUtils.CreateObject(PointGravityPrefab, Canvas, 0).GetComponent<PointGravity>();
                    gravity.Diameter = 3.4f;
                    gravity.SetPosition(6.9f, 7.5f);
                    gravity.IsOuterGravity = false;

                    gravity.Force = 130f;
                    // Four portals, each with diameter 1, are linked in a cycle: 1, 2, 3, 4 and
                    // back to 1. Portal4 at (2, 3) is the only one left of the wall at x 4.
                    // Portal1 at (6.9, 6.45) sits 1.05 below the center of the well at (6.9, 7.5),
                    // inside that well's 1.7 radius.
                    Portal portal1 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal1.SetScaleCircle(1, 1);
                    portal1.SetPosition(6.9f, 6.4500003f);
                    Portal portal2 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal2.SetScaleCircle(1, 1);
                    portal2.SetPosition(9, 11.7f);
                    Portal portal3 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal3.SetScaleCircle(1, 1);
                    portal3.SetPosition(5, 13.8f);
                    Portal portal4 = GameUtils.CreateObject(PortalPrefab, Canvas, 0).GetComponent<Portal>();
                    portal4.SetScaleCircle(1, 1);
                    portal4.SetPosition(2, 3);

                    portal1.NextPortal = portal2;
                    portal2.NextPortal = portal3;
                    portal3.NextPortal = portal4;
                    portal4.NextPortal = portal1;

                    // This Forcible is sized with SetScaleCircle at 0.7 ShimWidth, like the shim
                    // below, with Angle 180 and Force 1.5.
                    Forcible forcible = GameUtils.CreateObject(ForciblePrefab, Canvas, 0).GetComponent<Forcible>();
                    forcible.SetScaleCircle(GameCanvas.ShimWidth * 0.7f, 1);
                    forcible.SetPosition(7.55f, 11.4f);
                    forcible.Force = 1.5f;
                    forcible.Angle = 180;

                    CollisionObjects = new GameObject[]
                    {
                        v1,
                        v2,
                        h1,
                        square1,
                    };

                    shim.SetScaleCircle(GameCanvas.ShimWidth * 0.7f, 1);
                    shim.SetPosition(5.6f, 2.25f);
                    // The Collisions value is 1, the lowest nonzero value any case uses.
                    shim.Collisions = 1;
                    finish.SetPosition(30 / 15f, 12);

                    Stars[0].GetComponent<Star>().SetPosition(2, 6);
                    Stars[1].GetComponent<Star>().SetPosition(6.3999996f, 11.7f);
                    Stars[2].GetComponent<Star>().SetPosition(2, 9.75f);
                    return true;
                }
            // Any number without a case ends here, including 0 and negative numbers. The tag sweep
            // runs again, and returning false tells LoadLevel to treat the number as past the last
            // level.
            default:
                {
                    foreach (var p in tags)
                    {
                        var objs = GameObject.FindGameObjectsWithTag(p);
                        for (int i = 0; i < objs.Length; i++) Destroy(objs[i]);
                    }
                    return false;
                }
        }
    }
}
