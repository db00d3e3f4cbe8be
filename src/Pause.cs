/*
 * Runs an in-game pause overlay driven by touch. The pause button toggles pause, and while paused
 * three buttons resume play, load MainMenu or quit. SetPause stops time by setting timeScale to 0
 * and pauses audio. On resume it restores the stored timeScale and, with sound on, calls the
 * target plane's SoundOn. OnApplicationPause pauses the game when the app is suspended.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	public GUITexture buttonPause;

	public GUITexture buttonMainMenu;

	public GUITexture buttonBackToGame;

	public GUITexture buttonExitGame;

	public bool pauseIsActive;

	public Settings settings;

	/// <summary>
	/// The time scale restored on resume; it is 1 and this class never changes it.
	/// </summary>
	private float timeScale;

	private bool alwaysTrue;

	public Pause()
	{
		this.timeScale = 1f;
		this.alwaysTrue = true;
	}

	public void Start()
	{
		// Default placement; the device checks below may replace it. Sizes come from screen
		// height, so the button stays square.
		this.buttonPause.pixelInset = new Rect(Screen.width * 0.86f, Screen.height * 0.86f, Screen.height * 0.1f, Screen.height * 0.1f);
		if (Locks.device == Device.iPhone)
		{
			this.buttonPause.pixelInset = new Rect(Screen.width - Screen.height * 0.19f, Screen.height * 0.83f, Screen.height * 0.15f, Screen.height * 0.15f);
		}
		else if (Locks.device == Device.AndroidPhone)
		{
			this.buttonPause.pixelInset = new Rect(Screen.width * 0.92f, Screen.height * 0.86f, Screen.height * 0.1f, Screen.height * 0.1f);
		}
		else if (Locks.device == Device.AndroidTablet)
		{
			this.buttonPause.pixelInset = new Rect(Screen.width * 0.92f, Screen.height * 0.86f, Screen.height * 0.1f, Screen.height * 0.1f);
		}
		// Offsets are relative to each texture's screen position. The three menu buttons, each
		// 0.13 screen heights tall, are stacked 0.16 apart, and all start hidden.
		this.buttonBackToGame.pixelInset = new Rect(Screen.height * -0.2f, Screen.height * 0f, Screen.height * 0.4f, Screen.height * 0.13f);
		this.buttonMainMenu.pixelInset = new Rect(Screen.height * -0.2f, Screen.height * -0.16f, Screen.height * 0.4f, Screen.height * 0.13f);
		this.buttonExitGame.pixelInset = new Rect(Screen.height * -0.2f, Screen.height * -0.32f, Screen.height * 0.4f, Screen.height * 0.13f);
		this.buttonPause.gameObject.SetActive(true);
		this.buttonMainMenu.gameObject.SetActive(false);
		this.buttonBackToGame.gameObject.SetActive(false);
		this.buttonExitGame.gameObject.SetActive(false);
	}

	public void SwitchPlane()
	{
	}

	public void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			// Pauses only when the game is not already paused and time is still running.
			if (!this.pauseIsActive && Time.timeScale > 0f)
			{
				this.SetPause(true, true);
			}
		}
		else
		{
			// When the app comes back while the pause menu is open, audio stays paused.
			if (this.pauseIsActive)
			{
				Camera[] cameras = this.settings.cameras;
				for (int i = 0; i < cameras.Length; i++)
				{
					AudioListener.pause = true;
				}
			}
		}
	}

	public void SetPause(bool pause, bool buttons)
	{
		this.pauseIsActive = pause;
		if (pause)
		{
			Time.timeScale = 0f;
		}
		else
		{
			// Resuming restores time and, with sound enabled, restarts the target plane's sound
			// through PlaneMovement.
			Time.timeScale = this.timeScale;
			if (this.settings.soundOn)
			{
				((PlaneMovement)this.settings.target.gameObject.GetComponent(typeof(PlaneMovement))).SoundOn();
			}
		}
		// Pausing always pauses audio, but resuming unpauses it only when sound is on. The loop
		// body runs once per camera, so with no cameras audio is not touched.
		if (this.settings.soundOn || pause)
		{
			Camera[] cameras = this.settings.cameras;
			for (int i = 0; i < cameras.Length; i++)
			{
				AudioListener.pause = pause;
			}
		}
		if (buttons)
		{
			this.buttonMainMenu.gameObject.SetActive(pause);
			this.buttonBackToGame.gameObject.SetActive(pause);
			this.buttonExitGame.gameObject.SetActive(pause);
		}
	}

	public void Update()
	{
		if (!this.settings.inputOK)
		{
			return;
		}
		foreach (Touch touch in Input.touches)
		{
			Vector2 position = touch.position;
			if (touch.phase == TouchPhase.Ended)
			{
				// Acts only on touches that end on a button; the pause button toggles between
				// paused and running.
				if (this.buttonPause.HitTest(position))
				{
					if (!this.pauseIsActive)
					{
						this.SetPause(true, true);
					}
					else
					{
						this.SetPause(false, true);
					}
				}
				if (this.pauseIsActive)
				{
					if (this.buttonMainMenu.HitTest(position))
					{
						// Unpausing first means the MainMenu scene does not start with timeScale 0
						// or with audio paused, since both are global.
						this.SetPause(false, true);
						Application.LoadLevel("MainMenu");
					}
					if (this.buttonExitGame.HitTest(position))
					{
						Application.Quit();
					}
					if (this.buttonBackToGame.HitTest(position))
					{
						this.SetPause(false, true);
					}
				}
			}
		}
	}

	public void Main()
	{
	}
}
