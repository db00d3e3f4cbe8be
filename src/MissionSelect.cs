/*
 * Builds a mission-selection screen of seven rows, each pairing a plane icon, an optional lock
 * icon, a route description and a distance/coins label. Start derives a scale factor from the
 * screen size and calls createMissionButton once per row, top to bottom. The first three rows use
 * Settings.planeIndex and the other four draw random plane indices that are not already in planes.
 * createMissionButton writes the chosen plane, airports and reward into the row's
 * SelectMissionButton. SetAcceptInput and OnAlertClose switch input for all eight rows and the
 * back button, and OnAlertClose also hides lock icons for planes that Locks reports as unlocked.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MissionSelect : MonoBehaviour
{
	public bool acceptInput;

	/// <summary>
	/// Indexed by plane index; createMissionButton draws the cargo count from half of this value up
	/// to the full value.
	/// </summary>
	public int[] cargoMax;

	/// <summary>
	/// Per-plane code from 0 to 5 that createMissionButton maps to a cargo word; other values leave
	/// the word empty.
	/// </summary>
	public int[] cargoType;

	/// <summary>
	/// Per-plane multiplier read by the reward formula in createMissionButton.
	/// </summary>
	public float[] coinMultiplier;

	/// <summary>
	/// Set in Start for an iPhone whose screen is at least 1136 pixels wide; it moves the first row
	/// up by 0.7 row heights.
	/// </summary>
	private bool longiPhone;

	/// <summary>
	/// Plane indices already assigned to rows on this screen, in row order; random picks reject any
	/// index listed here.
	/// </summary>
	public UnityScript.Lang.Array planes;

	public Locks locks;

	public GUITexture lockPrefab;

	public GUITexture background;

	public GUITexture menuLogo;

	public GUITexture border1;

	public GUITexture border2;

	public GUITexture border3;

	public GUITexture border4;

	public GUITexture border5;

	public GUITexture border6;

	public GUITexture border7;

	public GUITexture border8;

	public GameObject[] planeButtons;

	public string[] airportNames;

	public GUIText descriptionText1;

	public GUIText descriptionText2;

	public GUIText descriptionText3;

	public GUIText descriptionText4;

	public GUIText descriptionText5;

	public GUIText descriptionText6;

	public GUIText descriptionText7;

	public GUIText descriptionText8;

	public GUIText distanceCoinsText1;

	public GUIText distanceCoinsText2;

	public GUIText distanceCoinsText3;

	public GUIText distanceCoinsText4;

	public GUIText distanceCoinsText5;

	public GUIText distanceCoinsText6;

	public GUIText distanceCoinsText7;

	public GUIText distanceCoinsText8;

	public GUITexture loadingPleaseWait;

	public int fontSize;

	public BackButton backButton;

	/// <summary>
	/// Layout unit equal to a tenth of the mean of screen width and height; every size and offset
	/// on this screen is a multiple of it.
	/// </summary>
	private float factor;

	public bool loadingButtonActive;

	public bool popUpActive;

	private bool alwaysTrue;

	public MissionSelect()
	{
		this.acceptInput = true;
		this.fontSize = 18;
		this.factor = 1f;
		this.alwaysTrue = true;
	}

	public void Start()
	{
		// Releases assets that are no longer referenced and sets time back to normal speed,
		// because a timeScale of 0 would freeze this scene.
		Resources.UnloadUnusedAssets();
		Time.timeScale = 1f;
		// The scene needs a GameObject named "Locks" with a Locks component, or the cast and every
		// later use of locks fail.
		this.locks = (Locks)GameObject.Find("Locks").GetComponent(typeof(Locks));
		if ((Locks.device == Device.iPhone) && (Screen.width >= 1136))
		{
			this.longiPhone = true;
		}
		// Example: at 1136x640, (1136+640)/2*0.1 = 88.8, so fontSize = (int)(88.8*0.18) = 15.
		this.factor = Screen.height + Screen.width;
		this.factor /= 2f;
		this.factor *= 0.1f;
		this.fontSize = (int)(this.factor * 0.18f);
		float loadingWidth = this.factor * 6f;
		float loadingHeight = this.factor * 6f;
		// Centres a square loading image that is 6 factor units on each side.
		this.loadingPleaseWait.pixelInset = new Rect(Screen.width * 0.5f - loadingWidth * 0.5f, Screen.height * 0.5f - loadingHeight * 0.5f, loadingWidth, loadingHeight);
		this.background.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		float gap = this.factor * 0.05f;
		float logoWidth = this.factor * 10f;
		float logoHeight = this.factor * 1.2f;
		this.menuLogo.pixelInset = new Rect(Screen.width * 0.2f - logoWidth / 2f, Screen.height - logoHeight - gap, logoWidth, logoHeight);
		// This second assignment is the one that stays: the logo sits at 5% of the width and 85%
		// of the height, half the width wide and a tenth of the width tall.
		this.menuLogo.pixelInset = new Rect(Screen.width * 0.05f, Screen.height * 0.85f, Screen.width * 0.5f, Screen.width * 0.1f);
		float rowHeight = this.factor * 0.7f;
		float rowY = this.menuLogo.pixelInset.y - rowHeight * 1.8f - gap;
		// This later value replaces the first rowY, placing the first row 1.2 row heights below the
		// logo.
		rowY = this.menuLogo.pixelInset.y - rowHeight * 1.2f - gap;
		if (this.longiPhone)
		{
			rowY += rowHeight * 0.7f;
		}
		// A fresh list on each Start, so the duplicate check only compares rows of the current
		// screen.
		this.planes = new UnityScript.Lang.Array();
		// Each later row sits one row height plus one gap lower. Rows 4 to 7 pass -1, which asks
		// createMissionButton for a random unused plane.
		this.createMissionButton(this.border1, this.descriptionText1, this.distanceCoinsText1, Settings.planeIndex, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border2, this.descriptionText2, this.distanceCoinsText2, Settings.planeIndex, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border3, this.descriptionText3, this.distanceCoinsText3, Settings.planeIndex, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border4, this.descriptionText4, this.distanceCoinsText4, -1, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border5, this.descriptionText5, this.distanceCoinsText5, -1, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border6, this.descriptionText6, this.distanceCoinsText6, -1, rowY);
		rowY -= rowHeight + gap;
		this.createMissionButton(this.border7, this.descriptionText7, this.distanceCoinsText7, -1, rowY);
		// Only seven rows are filled. SetAcceptInput and ClearLock still read border8's
		// components, so the hidden row must keep them.
		this.border8.gameObject.SetActive(false);
		this.descriptionText8.gameObject.SetActive(false);
		this.distanceCoinsText8.gameObject.SetActive(false);
		this.SetAcceptInput(true);
	}

	/// <summary>
	/// Copies the flag to the SelectMissionButton and HighlightButton of all eight rows and to the
	/// back button. On enable it also clears every row's selected highlight, so no row stays
	/// highlighted from before input was disabled.
	/// </summary>
	public void SetAcceptInput(bool b)
	{
		this.acceptInput = b;
		((SelectMissionButton)this.border1.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border2.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border3.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border4.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border5.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border6.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border7.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((SelectMissionButton)this.border8.GetComponent(typeof(SelectMissionButton))).acceptInput = b;
		((HighlightButton)this.border1.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border2.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border3.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border4.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border5.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border6.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border7.GetComponent(typeof(HighlightButton))).acceptInput = b;
		((HighlightButton)this.border8.GetComponent(typeof(HighlightButton))).acceptInput = b;
		this.backButton.SetAcceptInput(b);
		if (b)
		{
			((HighlightButton)this.border1.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border2.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border3.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border4.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border5.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border6.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border7.GetComponent(typeof(HighlightButton))).selected = false;
			((HighlightButton)this.border8.GetComponent(typeof(HighlightButton))).selected = false;
		}
	}

	public void OnAlertClose()
	{
		// Plane indices 0 to 40 cover every value createMissionButton can draw, since its random
		// upper bound of 41 is exclusive.
		for (int i = 0; i < 41; i++)
		{
			if (!this.locks.IsLocked(i))
			{
				this.ClearLock(i);
			}
		}
		this.SetAcceptInput(true);
	}

	/// <summary>
	/// Hides the lock only if this row holds the given plane. The Unity object test skips rows
	/// whose lockGUITexture is null or destroyed.
	/// </summary>
	public void ClearLock(GUITexture button, int planeIndex)
	{
		SelectMissionButton selectMissionButton = (SelectMissionButton)button.GetComponent(typeof(SelectMissionButton));
		if (selectMissionButton.planeIndex == planeIndex && selectMissionButton.lockGUITexture)
		{
			selectMissionButton.lockGUITexture.enabled = false;
		}
	}

	/// <summary>
	/// Checks every row, because one plane index can sit on several rows; the first three rows
	/// share Settings.planeIndex.
	/// </summary>
	public void ClearLock(int planeIndex)
	{
		this.ClearLock(this.border1, planeIndex);
		this.ClearLock(this.border2, planeIndex);
		this.ClearLock(this.border3, planeIndex);
		this.ClearLock(this.border4, planeIndex);
		this.ClearLock(this.border5, planeIndex);
		this.ClearLock(this.border6, planeIndex);
		this.ClearLock(this.border7, planeIndex);
		this.ClearLock(this.border8, planeIndex);
	}

	/// <summary>
	/// A planeIndex of -1 asks for a random plane. The row's border, two text labels and
	/// SelectMissionButton are then laid out at yLocation and filled with route and reward.
	/// </summary>
	public void createMissionButton(GUITexture border, GUIText descriptionGuiText, GUIText distanceCoinsGuiText, int planeIndex, float yLocation)
	{
		while (planeIndex == -1)
		{
			// The integer Range leaves out its upper bound, so candidates run from 10 to 40. After
			// the listed indices are rejected, 21 remain: 11–17, 21–27 and 31–37.
			planeIndex = UnityEngine.Random.Range(10, 41);
			switch (planeIndex)
			{
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 18:
			case 19:
			case 20:
			case 28:
			case 29:
			case 38:
			case 30:
			case 39:
			case 40:
				planeIndex = -1;
				continue;
			}
			// An index already used on an earlier row is also set back to -1, so the loop keeps
			// drawing until it finds a unique accepted index.
			foreach (int usedIndex in this.planes)
			{
				if (planeIndex == usedIndex)
				{
					planeIndex = -1;
					break;
				}
			}
		}
		this.planes.Add(planeIndex);
		// Example: with cargoMax 9 the range is 4 to 9 inclusive, because 9/2 is integer division
		// and the upper bound is exclusive. With cargoMax 0 or 1 the draw can be 0, and the clamp
		// below raises it to 1.
		int cargoCount = UnityEngine.Random.Range(this.cargoMax[planeIndex] / 2, this.cargoMax[planeIndex] + 1);
		if (cargoCount < 1)
		{
			cargoCount = 1;
		}
		string cargoName = string.Empty;
		if (this.cargoType[planeIndex] == 0)
		{
			cargoName = "passengers";
		}
		else if (this.cargoType[planeIndex] == 1)
		{
			cargoName = "cargo";
		}
		else if (this.cargoType[planeIndex] == 2)
		{
			cargoName = "President";
		}
		else if (this.cargoType[planeIndex] == 3)
		{
			cargoName = "bombs";
		}
		else if (this.cargoType[planeIndex] == 4)
		{
			cargoName = "secret documents";
		}
		else if (this.cargoType[planeIndex] == 5)
		{
			cargoName = "missiles";
		}
		float rowHeight = this.factor * 0.7f;
		// Clones this plane's icon prefab. The second inset is the one kept: 0.3 factor from the
		// left, two row heights wide and one tall.
		GameObject planeButton = (GameObject)UnityEngine.Object.Instantiate(this.planeButtons[planeIndex]);
		planeButton.SetActive(true);
		planeButton.guiTexture.pixelInset = new Rect(this.factor * 0.8f, yLocation, rowHeight * 2f, rowHeight);
		planeButton.guiTexture.pixelInset = new Rect(this.factor * 0.3f, yLocation, rowHeight * 2f, rowHeight);
		// A lock icon is added only when the lock status is positive and not 4.
		if (this.locks.planeLockStatus[planeIndex] > 0 && this.locks.planeLockStatus[planeIndex] != 4)
		{
			GUITexture lockTexture = (GUITexture)UnityEngine.Object.Instantiate(this.lockPrefab, new Vector3(0f, 0f, 8f), Quaternion.identity);
			lockTexture.gameObject.SetActive(true);
			lockTexture.pixelInset = this.lockPrefab.pixelInset;
			// padding is negative, so subtracting it pushes the lock a sixth of its width past the
			// plane icon's top-right corner.
			float padding = -lockTexture.pixelInset.width / 6f;
			// The position uses the prefab's width and height, and the icon is shrunk to 0.28
			// factor afterwards. Example: with a prefab 30 wide, padding is -5 and x = xMax - 25.
			float x = planeButton.guiTexture.pixelInset.xMax - lockTexture.pixelInset.width - padding;
			Rect inset = lockTexture.pixelInset;
			inset.x = x;
			lockTexture.pixelInset = inset;
			float y = planeButton.guiTexture.pixelInset.yMax - lockTexture.pixelInset.height - padding;
			inset = lockTexture.pixelInset;
			inset.y = y;
			lockTexture.pixelInset = inset;
			((SelectMissionButton)border.gameObject.GetComponent(typeof(SelectMissionButton))).lockGUITexture = lockTexture;
			inset = lockTexture.pixelInset;
			inset.width = this.factor * 0.28f;
			lockTexture.pixelInset = inset;
			inset = lockTexture.pixelInset;
			inset.height = this.factor * 0.28f;
			lockTexture.pixelInset = inset;
		}
		border.pixelInset = new Rect(this.factor * 2.4f, yLocation, this.factor * 8f, rowHeight);
		if (this.longiPhone)
		{
			Rect inset = border.pixelInset;
			inset.width = border.pixelInset.width + rowHeight * 1.5f;
			border.pixelInset = inset;
		}
		// This inset is the one that remains, so the border width does not depend on longiPhone:
		// it starts 1.8 factor from the left and is 9.5 factor wide.
		border.pixelInset = new Rect(this.factor * 1.8f, yLocation, this.factor * 9.5f, rowHeight);
		// Airports are numbered 1 to 8. Takeoff is replaced by Game.lastAirport when
		// Game.lastPlaneLocation is set, and the destination is redrawn until it differs from
		// takeoff.
		int takeoffAirport = UnityEngine.Random.Range(1, 9);
		if (Game.lastPlaneLocation)
		{
			takeoffAirport = Game.lastAirport;
		}
		int destinationAirport = UnityEngine.Random.Range(1, 9);
		while (destinationAirport == takeoffAirport)
		{
			destinationAirport = UnityEngine.Random.Range(1, 9);
		}
		// For these planes, airports 2, 3 and 5 become 1, 6 and 8, so their routes use only 1, 4,
		// 6, 7 and 8. If the remap makes both ends equal, the destination moves away; for example
		// takeoff 2→1 with destination 1 gives destination 8.
		switch (planeIndex)
		{
		case 11:
		case 12:
		case 13:
		case 14:
		case 16:
		case 17:
		case 21:
		case 22:
		case 25:
		case 34:
		case 35:
		case 36:
		case 37:
			if (takeoffAirport == 2)
			{
				takeoffAirport = 1;
			}
			if (takeoffAirport == 3)
			{
				takeoffAirport = 6;
			}
			if (takeoffAirport == 5)
			{
				takeoffAirport = 8;
			}
			if (destinationAirport == 2)
			{
				destinationAirport = 1;
			}
			if (destinationAirport == 3)
			{
				destinationAirport = 6;
			}
			if (destinationAirport == 5)
			{
				destinationAirport = 8;
			}
			if (takeoffAirport == destinationAirport)
			{
				if (takeoffAirport == 1)
				{
					destinationAirport = 8;
				}
				else
				{
					destinationAirport = 1;
				}
			}
			break;
		}
		// airportNames is indexed directly by airport number, so it needs entries up to index 8.
		descriptionGuiText.text = "    " + this.airportNames[takeoffAirport] + " to " + this.airportNames[destinationAirport];
		SelectMissionButton selectMissionButton = (SelectMissionButton)border.gameObject.GetComponent("SelectMissionButton");
		selectMissionButton.takeoffAirport = takeoffAirport;
		selectMissionButton.destinationAirport = destinationAirport;
		selectMissionButton.planeIndex = planeIndex;
		descriptionGuiText.fontSize = this.fontSize;
		descriptionGuiText.material.color = Color.black;
		Vector2 offset = descriptionGuiText.pixelOffset;
		// The description starts 0.2 factor inside the border's left edge, at the row's vertical
		// midpoint.
		offset.x = border.pixelInset.x + this.factor * 0.2f;
		descriptionGuiText.pixelOffset = offset;
		offset = descriptionGuiText.pixelOffset;
		offset.y = border.pixelInset.y + border.pixelInset.height / 2f;
		descriptionGuiText.pixelOffset = offset;
		float fontScale = 1.3f;
		descriptionGuiText.fontSize = (int)(this.fontSize * fontScale);
		descriptionGuiText.fontStyle = FontStyle.Normal;
		// A looked-up distance under 100 adds two more spaces of padding. The distance shown
		// afterwards is 100.
		int distance = this.computeDistance(takeoffAirport, destinationAirport);
		string distanceCoins = "        ";
		if (distance < 100)
		{
			distanceCoins += "  ";
		}
		distance = 100;
		// The second assignment is the one kept, so the stored and shown reward is the cargo
		// count; 7 passengers give 7 coins.
		float reward = Mathf.Round(cargoCount * distance * 0.01f * this.coinMultiplier[planeIndex]);
		reward = Mathf.Round(cargoCount);
		if (reward == 666.0)
		{
			reward = 665f;
		}
		// Stored on the row's button together with the plane and both airports.
		selectMissionButton.missionReward = (int)reward;
		distanceCoins = distanceCoins + distance + " miles   Coins: " + reward;
		distanceCoinsGuiText.text = distanceCoins;
		distanceCoinsGuiText.fontSize = this.fontSize;
		distanceCoinsGuiText.material.color = Color.black;
		offset = distanceCoinsGuiText.pixelOffset;
		// The distance/coins label is placed 0.2 factor inside the border's right edge.
		offset.x = border.pixelInset.x + border.pixelInset.width - this.factor * 0.2f;
		distanceCoinsGuiText.pixelOffset = offset;
		offset = distanceCoinsGuiText.pixelOffset;
		offset.y = border.pixelInset.y + border.pixelInset.height / 2f;
		distanceCoinsGuiText.pixelOffset = offset;
		distanceCoinsGuiText.fontSize = (int)(this.fontSize * fontScale);
		distanceCoinsGuiText.fontStyle = FontStyle.Normal;
	}

	/// <summary>
	/// Table lookup of the mile distance between airports 1 to 8, for example 1→8 gives 66. The
	/// same airport, or any number outside 1 to 8, returns 0.
	/// </summary>
	public int computeDistance(int takeoffAirport, int destinationAirport)
	{
		if (takeoffAirport == 1)
		{
			if (destinationAirport == 1)
			{
				return 0;
			}
			if (destinationAirport == 2)
			{
				return 140;
			}
			if (destinationAirport == 3)
			{
				return 142;
			}
			if (destinationAirport == 4)
			{
				return 122;
			}
			if (destinationAirport == 5)
			{
				return 85;
			}
			if (destinationAirport == 6)
			{
				return 95;
			}
			if (destinationAirport == 7)
			{
				return 159;
			}
			if (destinationAirport == 8)
			{
				return 66;
			}
		}
		else if (takeoffAirport == 2)
		{
			if (destinationAirport == 1)
			{
				return 140;
			}
			if (destinationAirport == 2)
			{
				return 0;
			}
			if (destinationAirport == 3)
			{
				return 91;
			}
			if (destinationAirport == 4)
			{
				return 157;
			}
			if (destinationAirport == 5)
			{
				return 55;
			}
			if (destinationAirport == 6)
			{
				return 79;
			}
			if (destinationAirport == 7)
			{
				return 192;
			}
			if (destinationAirport == 8)
			{
				return 89;
			}
		}
		else if (takeoffAirport == 3)
		{
			if (destinationAirport == 1)
			{
				return 142;
			}
			if (destinationAirport == 2)
			{
				return 91;
			}
			if (destinationAirport == 3)
			{
				return 0;
			}
			if (destinationAirport == 4)
			{
				return 218;
			}
			if (destinationAirport == 5)
			{
				return 74;
			}
			if (destinationAirport == 6)
			{
				return 141;
			}
			if (destinationAirport == 7)
			{
				return 109;
			}
			if (destinationAirport == 8)
			{
				return 77;
			}
		}
		else if (takeoffAirport == 4)
		{
			if (destinationAirport == 1)
			{
				return 122;
			}
			if (destinationAirport == 2)
			{
				return 157;
			}
			if (destinationAirport == 3)
			{
				return 218;
			}
			if (destinationAirport == 4)
			{
				return 0;
			}
			if (destinationAirport == 5)
			{
				return 144;
			}
			if (destinationAirport == 6)
			{
				return 80;
			}
			if (destinationAirport == 7)
			{
				return 273;
			}
			if (destinationAirport == 8)
			{
				return 151;
			}
		}
		else if (takeoffAirport == 5)
		{
			if (destinationAirport == 1)
			{
				return 85;
			}
			if (destinationAirport == 2)
			{
				return 55;
			}
			if (destinationAirport == 3)
			{
				return 74;
			}
			if (destinationAirport == 4)
			{
				return 144;
			}
			if (destinationAirport == 5)
			{
				return 0;
			}
			if (destinationAirport == 6)
			{
				return 68;
			}
			if (destinationAirport == 7)
			{
				return 151;
			}
			if (destinationAirport == 8)
			{
				return 34;
			}
		}
		else if (takeoffAirport == 6)
		{
			if (destinationAirport == 1)
			{
				return 95;
			}
			if (destinationAirport == 2)
			{
				return 74;
			}
			if (destinationAirport == 3)
			{
				return 141;
			}
			if (destinationAirport == 4)
			{
				return 80;
			}
			if (destinationAirport == 5)
			{
				return 68;
			}
			if (destinationAirport == 6)
			{
				return 0;
			}
			if (destinationAirport == 7)
			{
				return 214;
			}
			if (destinationAirport == 8)
			{
				return 86;
			}
		}
		else if (takeoffAirport == 7)
		{
			if (destinationAirport == 1)
			{
				return 159;
			}
			if (destinationAirport == 2)
			{
				return 192;
			}
			if (destinationAirport == 3)
			{
				return 109;
			}
			if (destinationAirport == 4)
			{
				return 273;
			}
			if (destinationAirport == 5)
			{
				return 151;
			}
			if (destinationAirport == 6)
			{
				return 214;
			}
			if (destinationAirport == 7)
			{
				return 0;
			}
			if (destinationAirport == 8)
			{
				return 127;
			}
		}
		else if (takeoffAirport == 8)
		{
			if (destinationAirport == 1)
			{
				return 66;
			}
			if (destinationAirport == 2)
			{
				return 89;
			}
			if (destinationAirport == 3)
			{
				return 77;
			}
			if (destinationAirport == 4)
			{
				return 151;
			}
			if (destinationAirport == 5)
			{
				return 34;
			}
			if (destinationAirport == 6)
			{
				return 86;
			}
			if (destinationAirport == 7)
			{
				return 127;
			}
			if (destinationAirport == 8)
			{
				return 0;
			}
		}
		return 0;
	}

	public void Main()
	{
	}
}
