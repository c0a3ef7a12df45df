/*
 * Drives the menu UI through three screens tracked in _openedCanvas. Each switch through
 * OpenLevels, PlayLevel or GoToMenu goes through HideUnhide, which sets every button, canvas and
 * the camera colour to match. Start must run first: it caches GameProcess, lays out each control
 * in pixels from Screen.width and Screen.height, builds one button per level, and may jump
 * straight into the last opened level. The About and leaderboard panels share one Leader text and
 * BackGround image, tracked by _closeAboutLeaderBoard, so a second press of the same button closes
 * the panel. Escape steps back one screen, or quits from a bare main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
	#region PROPERTIES
	/// <summary>
	/// Assigned in Start, so Instance is null until this component's Start has run.
	/// </summary>
	private static    Menu _this;
	public static Menu Instance { get { return _this; } }
	private enum CanvasType { MainMenu, Levels, GameLevel }
	private CanvasType _openedCanvas = CanvasType.MainMenu;
	#endregion

	#region EDITOR
	public Button Play, Reload, About, LeaderBoard, RollUp, BG, SS, Away, IR, MenuButton;
	public Button LevelPrefab;

	public Text Leader, CurrentLevel;

	public Image BackGround, BottomButtons, IsLoadBackground;

	public Transform CanvasGame, CanvasUI, CanvasLevels;

	public Button Sound, SoundFX;
	public Sprite SoundOff, SoundOn, SoundFXOff, SoundFXOn;

	public Toggle IsLoadOnStart;
	
	public Animator LevelsGridAnimator, MainMenuAnimator, CanvasGameAnimator;
	#endregion

	#region OVERRIDE METHODS
	private GameProcess GameProcess;
	void Start()
	{
		GameProcess = GetComponent<GameProcess>();

		// A double click reloads only while a level is shown and a Shim instance exists with
		// HasStartedForce set; on other screens it does nothing.
		GetComponent<DoubleClick>().OnDoubleClick =
			() => {
				if (_openedCanvas == CanvasType.GameLevel && Shim.Instance && Shim.Instance.HasStartedForce)
					ReloadLevel();
			};

		_this = this;

		float height = Screen.height;
		float width = Screen.width;

		float play = 0.55f;
		this.Play.GetComponent<RectTransform>().anchoredPosition = 
			new Vector2(width / 2, height * play);

		// Corner buttons sit height/26 in from the edges. On a 1920-high screen that is about 73.8
		// px, so MenuButton lands at (73.8, 1846.2).
		float size = 26;
		this.MenuButton.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(height / size, height - height / size);
		this.Reload.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width - height / size, height - height / size);

		float vk = 0.05f;
		this.Sound.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width * 0.25f, height * vk);
		this.SoundFX.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width * 0.5f, height * vk);
		this.About.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width * 0.75f, height * vk);

		// The toggle becomes a strip half the screen wide and 4.5% of the height tall. Its first
		// child, a square box of that height, is offset by half a box, and its second child, the
		// label, gets the rest of the strip's width.
		var rectIsLoad = IsLoadOnStart.GetComponent<RectTransform>();
		rectIsLoad.anchoredPosition = new Vector2(width * 0.5f, height * 0.0445f);
		rectIsLoad.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width * 0.5f);
		rectIsLoad.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height * 0.045f);
		var rectIsLoadBack = IsLoadOnStart.transform.GetChild(0).GetComponent<RectTransform>();
		rectIsLoadBack.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, height * 0.045f);
		rectIsLoadBack.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height * 0.045f);
		rectIsLoadBack.anchoredPosition = new Vector2(height * 0.0225f, height * 0.0225f);
		var rectIsLoadText = IsLoadOnStart.transform.GetChild(1).GetComponent<RectTransform>();
		rectIsLoadText.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 
			width * 0.5f - height * 0.045f);
		rectIsLoadText.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height * 0.045f);
		// The label's x of width/4 plus half a box is the midpoint of the span left after the box,
		// measured from the strip's left edge.
		rectIsLoadText.anchoredPosition = new Vector2(width * 0.25f + height * 0.0225f, height * 0.0225f);


		// The five game buttons share one row at 31% of the height. xmy = 8 puts the outer two at
		// width/8 and 7·width/8, the middle one at width/2, and the other two halfway between. At
		// 1080 wide that gives x = 135, 337.5, 540, 742.5 and 945.
		float my = height * 0.31f;
		float xmy = 8;
		this.RollUp.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width / xmy, my);
		this.BG.GetComponent<RectTransform>().anchoredPosition =
			new Vector2((width / 2 + width / xmy) / 2, my);
		this.SS.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width / 2, my);
		this.IR.GetComponent<RectTransform>().anchoredPosition =
			new Vector2((width / 2 + width - width / xmy) / 2, my);
		this.Away.GetComponent<RectTransform>().anchoredPosition =
			new Vector2(width - width / xmy, my);

		if (Settings.IsSound)
			Sound.image.sprite = SoundOn;
		else
			Sound.image.sprite = SoundOff;
		if (Settings.IsSoundFX)
			SoundFX.image.sprite = SoundFXOn;
		else
			SoundFX.image.sprite = SoundFXOff;

		// Buttons are appended in order (index -1) under the first child of CanvasLevels' first
		// child, so child i-1 is level i. RefreshLevelButtons relies on that order.
		var levelGrid = CanvasLevels.GetChild(0).GetChild(0).gameObject;
		int count = GameProcess.LevelsCount;
		for (int i = 1; i <= count; i++)
		{
			var button = GameUtils.CreateObject(LevelPrefab.gameObject, levelGrid, -1).GetComponent<Button>();
			button.name = "Level" + i;
			// A copy of the loop variable, so each listener captures its own level number.
			int levelIndex = i;
			button.onClick.AddListener(() => PlayLevel(levelIndex));
		}
		var grid = levelGrid.GetComponent<GridLayoutGroup>();
		// Cells are width/8 square with width/20 gaps. At 1080 wide that is 135 px cells and 54 px
		// gaps.
		grid.cellSize = new Vector2(width / 8, width / 8);
		grid.spacing = new Vector2(width / 20, width / 20);
		grid.padding.right = (int)(width / 20);
		grid.padding.left = (int)(width / 20);
		grid.padding.bottom = (int)(height * 0.15f);
		grid.padding.top = (int)(height * 0.15f);

		// Both canvases start hidden; HideUnhide reactivates the one a screen needs.
		CanvasLevels.gameObject.SetActive(false);
		CanvasGame.gameObject.SetActive(false);
		CanvasLevels.GetChild(0).GetComponent<ScrollRect>().content.anchoredPosition = new Vector3(0, -10000, 0);

		IsLoadOnStart.isOn = Settings.IsLoadOnStart;
		// When the stored flag is on, the game opens straight into Settings.LastOpenedLevel
		// instead of staying on the menu.
		if (Settings.IsLoadOnStart)
			PlayLevel(Settings.LastOpenedLevel);
	}

	void Update()
	{

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			switch (_openedCanvas)
			{
				case CanvasType.MainMenu:
					// On the main menu a visible BackGround means the About or leaderboard panel
					// is open, so Escape closes that panel rather than quitting.
					if (BackGround.enabled)
					{
						OpenCloseLeaderAbout(false);
						_closeAboutLeaderBoard = 0;
					}
					else
						Application.Quit();
					break;
				// Both the level list and a running level go straight back to the main menu.
				case CanvasType.Levels:
					GoToMenu();
					break;
				case CanvasType.GameLevel:
					GoToMenu();
					break;
					default:
					break;
			}
        }
    }
	#endregion

	public void OpenLevels()
	{
		_openedCanvas = CanvasType.Levels;
		HideUnhide();
		// An open About or leaderboard panel is closed so its game buttons and text don't stay
		// over the level grid.
		if (BackGround.enabled)
			OpenCloseLeaderAbout(false);

		LevelsGridAnimator.Play(string.Empty);

		// Refreshed on every open, so stars and unlocked levels reflect progress made since Start.
		RefreshLevelButtons();
		
	}
	public void PlayLevel(int level)
	{
		// The screen switches before GameProcess.LoadLevel runs, so CanvasGame is already active
		// when the level loads.
		_openedCanvas = CanvasType.GameLevel;
		HideUnhide();
		CanvasGameAnimator.Play(string.Empty);

		GameProcess.LoadLevel(level);
	}
	public void GoToMenu()
	{
		_openedCanvas = CanvasType.MainMenu;
		HideUnhide();
		MainMenuAnimator.Play(string.Empty);
	}
	/// <summary>
	/// Derives each control's visibility from _openedCanvas alone, so it must be called after
	/// _openedCanvas changes. Inside a level GameProcess gives the background a random colour; on
	/// the other screens the camera goes back to one fixed colour.
	/// </summary>
	private void HideUnhide()
	{
		bool toMenu = _openedCanvas == CanvasType.MainMenu;
		bool toLevels = _openedCanvas == CanvasType.Levels;
		bool toLevel = _openedCanvas == CanvasType.GameLevel;

		MenuButton.image.enabled = !toMenu;
		CurrentLevel.enabled = toLevel;
		CanvasLevels.gameObject.SetActive(toLevels);
		Reload.image.enabled = toLevel;
		IsLoadBackground.enabled = toLevels;
		IsLoadOnStart.gameObject.SetActive(toLevels);
		CanvasGame.gameObject.SetActive(toLevel);
		Play.image.enabled = toMenu;
		About.image.enabled = toMenu;
		LeaderBoard.image.enabled = toMenu;
		Sound.image.enabled = toMenu;
		SoundFX.image.enabled = toMenu;
		BottomButtons.enabled = toMenu;
		if (toLevel)
			GameProcess.SetRandColorToBackground();
		else
			GetComponent<Camera>().backgroundColor = new Color32(234, 101, 41, 255);
    }

	public void ReloadLevel()
	{
		GameProcess.ReloadLevel();

	}
	/// <summary>
	/// Which panel is open. Pressing the button of the open panel closes it; pressing the other
	/// button switches the content without closing.
	/// </summary>
	private int _closeAboutLeaderBoard = 0; //0 - close | 1 - About | 2 - LeaderBoard
	public void OpenLeaderBoard()
	{
		if (_closeAboutLeaderBoard != 2)
		{
			// Leaderboard text uses height/15, larger than About's height/23. The division is
			// integer, so a 1920-high screen gets 128 versus 83.
			Leader.fontSize = Screen.height / 15;

			Leader.text = null;

			OpenCloseLeaderAbout(true);
			_closeAboutLeaderBoard = 2;
		}
		else
		{
			OpenCloseLeaderAbout(false);
			_closeAboutLeaderBoard = 0;
		}
	}
	public void OpenAbout()
	{
		if (_closeAboutLeaderBoard != 1)
		{
			Leader.fontSize = Screen.height / 23;

			OpenCloseLeaderAbout(true);
			Leader.text = null;
			Leader.text = Application.productName + " v" + Application.version + "\ncontact@studio.example\n";
			_closeAboutLeaderBoard = 1;
		}
		else
		{
			OpenCloseLeaderAbout(false);
			_closeAboutLeaderBoard = 0;
		}
	}
	void OnApplicationQuit()
	{
		// Persists Settings when the application quits.
		Settings.Save();
	}
	/// <summary>
	/// Opening a panel also shows the row of five game buttons, and closing hides them. Closing
	/// always resets _closeAboutLeaderBoard to 0, so callers that also set it are consistent.
	/// </summary>
	private void OpenCloseLeaderAbout(bool open)
	{
		HideUnHideGames(open);

		BackGround.enabled = open;
		Leader.enabled = open;

		if (!open)
			_closeAboutLeaderBoard = 0;
	}
	private void HideUnHideGames(bool un)
	{
		RollUp.image.enabled = un;
		SS.image.enabled = un;
		Away.image.enabled = un;
		IR.image.enabled = un;
		BG.image.enabled = un;
	}

	public void ChangeSound()
	{
		Settings.IsSound = !Settings.IsSound;
		// Music follows the flipped flag: off stops the SoundController, on starts its next track.
		if (!Settings.IsSound)
		{
			Sound.image.sprite = SoundOff;
			SoundController.Instance.StopSound();
		}
		else
		{
			Sound.image.sprite = SoundOn;
			SoundController.Instance.NextSound();
		}
	}
	public void ChangeSoundFX()
	{
		// The sprite is chosen from the old value before it is flipped, so it ends up showing the
		// new state.
		if (Settings.IsSoundFX)
			SoundFX.image.sprite = SoundFXOff;
		else
			SoundFX.image.sprite = SoundFXOn;
		Settings.IsSoundFX = !Settings.IsSoundFX;
	}

	public void ChangeIsLoadOnStart()
	{
		// Reads the toggle's current isOn rather than flipping, so repeated calls keep the stored
		// flag in step with the toggle.
		Settings.IsLoadOnStart = IsLoadOnStart.isOn;
	}

	/// <summary>
	/// Expects the grid's children in level order and Settings.LevelsStars to hold at least
	/// LevelsCount entries.
	/// </summary>
	private void RefreshLevelButtons()
	{
		var panel = CanvasLevels.GetChild(0).GetChild(0);
		for (int i = 1; i <= GameProcess.LevelsCount; i++)
		{
			var button = panel.GetChild(i-1).GetComponent<Button>();
			var text = button.GetComponentInChildren<Text>();
			string stars = " ";
			// At most three stars are added, because the loop breaks after j = 2. Two stars give "
			// * * ", and five give " * * * ".
			for (int j = 0; j < Settings.LevelsStars[i-1]; j++)
			{
				stars += "* ";
				if (j >= 2)
					break;
			}
			if (stars != " ")
				stars = "" + stars.Substring(0, stars.Length);
			text.text = i.ToString() + '\n' + stars;

			// Level i is clickable once Settings.MaxLevel reaches i; later levels stay visible but
			// disabled.
			button.interactable = Settings.MaxLevel >= i;
		}
	}

	#region OTHER
	/// <summary>
	/// These handlers each open a fixed web page through Application.OpenURL. GoToMyGames appends
	/// whatever bundle id it is given.
	/// </summary>
	public void GoVK()
	{
		Application.OpenURL("http://vk.com/calritia");
	}

	public void GoToRollUp()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.vk.calritia");
	}
	public void GoToSS()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ss.calritia");
	}
	public void GoToAway()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.away.calritia");
	}
	public void GoToIR()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ir.calritia");
	}
	public void GoToBG()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.braingames.calritia");
	}
	public void GoToMyGames(string bundleId)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleId);
	}
	#endregion
}
