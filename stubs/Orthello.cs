// Stand-in for the Orthello 2D sprite plug-in. Its drawing is a renderer and is not rebuilt:
// a sprite only holds what the game sets on it, and an atlas only knows its frames' names and
// sizes, read from a placeholder data file with a line per frame: "name width height".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public enum OTObjectType
{
	Sprite
}

public static class OT
{
	// The sprites made so far, so the player can list and find them.
	public static List<OTSprite> sprites = new List<OTSprite>();

	public static GameObject CreateObject(OTObjectType objectType)
	{
		GameObject sprite = new GameObject("Sprite");
		sprite.AddComponent<Renderer>();
		sprites.Add(sprite.AddComponent<OTSprite>());
		return sprite;
	}
}

public class OTSpriteAtlas : UnityEngine.Object
{
	readonly Dictionary<string, Vector2> frames = new Dictionary<string, Vector2>();

	public OTSpriteAtlas(string dataFile)
	{
		name = Path.GetFileNameWithoutExtension(dataFile);
		foreach (string line in File.ReadAllLines(dataFile))
		{
			string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 3 && !line.StartsWith("#"))
			{
				frames[parts[0]] = new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture));
			}
		}
	}

	public Vector2 FrameSize(string frameName)
	{
		Vector2 size;
		if (!frames.TryGetValue(frameName, out size))
		{
			throw new KeyNotFoundException("Frame '" + frameName + "' is not in atlas " + name);
		}
		return size;
	}
}

public class OTSprite : MonoBehaviour
{
	public OTSpriteAtlas _spriteContainer;
	public Vector2 position;
	public int depth;
	public float alpha = 1;
	public Color tintColor = new Color(1, 1, 1, 1);
	public Vector2 pivotPoint = new Vector2(0.5f, 0.5f);
	public bool transparent;

	string frame;
	Vector2? explicitSize;
	float angle;

	public string frameName
	{
		get { return frame; }
		set
		{
			if (_spriteContainer != null)
			{
				_spriteContainer.FrameSize(value);
			}
			frame = value;
		}
	}

	// A sprite whose size was never set takes its frame's size from its atlas.
	public Vector2 size
	{
		get { return explicitSize ?? _spriteContainer.FrameSize(frame); }
		set { explicitSize = value; }
	}

	// Read back as Unity reads back an euler angle: from 0 up to 360.
	public float rotation
	{
		get { return angle; }
		set { angle = (value % 360 + 360) % 360; }
	}

	public int layer
	{
		get { return gameObject.layer; }
		set { gameObject.layer = value; }
	}
}
