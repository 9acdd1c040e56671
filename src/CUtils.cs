using UnityEngine;
using UnityEngine.SceneManagement;

public static class CUtils
{
	// There is no screen fader: the scene loads directly.
	public static void LoadScene(int sceneIndex, bool useScreenFader)
	{
		SceneManager.LoadScene(sceneIndex);
	}

	/// <summary>
	/// h, s and v in 0..1; h wraps around, so a negative hue is taken modulo 1.
	/// </summary>
	public static Color HSVToRGB(float h, float s, float v)
	{
		h = ((h % 1) + 1) % 1 * 6;
		int sector = (int)Mathf.Floor(h);
		float f = h - sector;
		float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
		switch (sector)
		{
			case 0: return new Color(v, t, p);
			case 1: return new Color(q, v, p);
			case 2: return new Color(p, v, t);
			case 3: return new Color(p, q, v);
			case 4: return new Color(t, p, v);
			default: return new Color(v, p, q);
		}
	}

	public static double GetCurrentTimeInMills()
	{
		return System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	public static double GetCurrentTime()
	{
		return GetCurrentTimeInMills() / 1000;
	}

	public static void SetActionTime(string key)
	{
		CPlayerPrefs.SetInt(key, (int)GetCurrentTime());
	}

	public static string ReadFileContent(string name)
	{
		TextAsset asset = Resources.Load<TextAsset>(name);
		return asset == null ? null : asset.text;
	}
}
