// The scene as the Unity player loads and plays it: Preloader picks it, MainScript starts in it,
// then frames run at 1/60 s and touches come in. The player and the tests both play through it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class Scene
{
	public readonly GameObject main;

	public Scene(int width, int height, int latestVersion)
	{
		Screen.width = width;
		Screen.height = height;
		MyNDK.latestVersion = latestVersion;
		// Every Scene resets this shared static state, so a second Scene in the same process sees
		// none of the first one's touches, keys or sprites.
		Application.isQuitting = false;
		Time.deltaTime = 1f / 60f;
		Input.touches = new Touch[0];
		Input.keys.Clear();
		OT.sprites.Clear();

		GameObject preloader = new GameObject("Preloader");
		preloader.AddComponent<Preloader>();
		// Preloader starts before MainScript exists. The level it picks is printed from
		// loadedLevelName.
		preloader.SendMessage("Start");
		Console.WriteLine("[scene] " + Application.loadedLevelName);

		main = new GameObject("MainScript");
		MainScript script = main.AddComponent<MainScript>();
		// These fields are filled before Start is sent, so Start finds them already set.
		script.GameTexture = Atlas("GameTexture");
		script.GameTexture2 = Atlas("GameTexture2");
		script.GameTexture3 = Atlas("GameTexture3");
		script.prefabLabel = Prefab("Label");
		script.prefabRightLabel = Prefab("RightLabel");
		script.prefabTurbo = Prefab("TurboLabel");
		script.prefabPlus = Prefab("PlusLabel");
		// PlaySound indexes such as 18 must stay below these 24 clips.
		script.sounds = new AudioClip[24];
		for (int i = 0; i < script.sounds.Length; i++)
		{
			script.sounds[i] = new AudioClip { name = "sound" + i };
		}
		main.SendMessage("Start");
	}

	static OTSpriteAtlas Atlas(string name)
	{
		return new OTSpriteAtlas(Path.Combine(AppContext.BaseDirectory, "Assets", name + ".txt"));
	}

	// A prefab is an asset, not an object of the scene.
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		prefab.AddComponent<GUIText>();
		// Kept out of GameObject.all, so Show never lists it.
		GameObject.all.Remove(prefab);
		return prefab;
	}

	public void Frames(int count)
	{
		// Stops partway through the count once the game quits.
		for (int i = 0; i < count && !Application.isQuitting; i++)
		{
			main.SendMessage("Update");
		}
	}

	void Touch(TouchPhase phase, float x, float y, float dx, float dy)
	{
		// The touch lasts exactly one Update, and the next frame sees no touch at all.
		Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) } };
		Frames(1);
		Input.touches = new Touch[0];
	}

	public void Tap(float x, float y)
	{
		Touch(TouchPhase.Began, x, y, 0, 0);
		Touch(TouchPhase.Ended, x, y, 0, 0);
	}

	// Taps the centre of the first shown sprite with that frame; false when none is shown.
	public bool Tap(string frameName)
	{
		OTSprite sprite = Shown().Find(s => s.frameName == frameName);
		if (sprite == null)
		{
			return false;
		}
		Tap(sprite);
		return true;
	}

	// Screen pixels map to the game's units as MainScript maps them back: 960 high, and as
	// wide as the screen's shape makes them, the width the game lays its sprites and labels in.
	public void Tap(OTSprite sprite)
	{
		// On a 640x1136 screen, a sprite at (0, 0) lands on pixel (0*1136/960 + 320, 480*1136/960)
		// = (320, 568), which is the centre.
		Tap(sprite.position.x * Screen.height / 960f + Screen.width / 2f, (sprite.position.y + 480) * Screen.height / 960f);
	}

	public void Drag(float x, float y, float dx, float dy)
	{
		Touch(TouchPhase.Began, x, y, 0, 0);
		// Begin and end stay at the same point. Only the Stationary frame carries the delta.
		Touch(TouchPhase.Stationary, x, y, dx, dy);
		Touch(TouchPhase.Ended, x, y, 0, 0);
	}

	public void Key(KeyCode key)
	{
		// The key is down for one frame only.
		Input.keys.Add(key);
		Frames(1);
		Input.keys.Remove(key);
	}

	public void Send(string method, string argument)
	{
		main.SendMessage(method, argument);
	}

	public void Pause(bool paused)
	{
		main.SendMessage("OnApplicationPause", paused);
	}

	public void Quit()
	{
		PlayerPrefs.Save();
	}

	public List<OTSprite> Shown()
	{
		// This is half the visible width in game units, for example 640*480/1136 ≈ 270.4. A sprite
		// counts as shown if any part of it overlaps the visible area.
		float halfWidth = Screen.width * 480f / Screen.height;
		return OT.sprites.FindAll(s => s.renderer.enabled && s.alpha > 0
			&& Math.Abs(s.position.x) < halfWidth + s.size.x / 2 && Math.Abs(s.position.y) < 480 + s.size.y / 2);
	}

	public string Show()
	{
		StringBuilder screen = new StringBuilder();
		// Labels hold 0..1 viewport fractions, which are turned back into centred game units here.
		// For example, x 0.5 prints as 0.
		float width = Screen.width * 960f / Screen.height;
		foreach (GameObject o in GameObject.all)
		{
			GUIText label = o.guiText;
			if (label != null && label.enabled && label.color.a > 0 && label.text != "")
			{
				Vector3 p = label.transform.position;
				// Newlines are replaced so each label stays on one output line.
				screen.AppendLine("label " + label.text.Replace("\n", " ") + " @ " + (int)(p.x * width - width / 2) + "," + (int)(p.y * 960 - 480));
			}
		}
		foreach (OTSprite sprite in Shown())
		{
			screen.AppendLine("sprite " + sprite.frameName + " @ " + (int)sprite.position.x + "," + (int)sprite.position.y);
		}
		return screen.ToString();
	}
}
