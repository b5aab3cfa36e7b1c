// Small working replacement for the outside TextureScale script, written from its caller (ShareSlikeEkran.SkalirajPredefinisanu).
using UnityEngine;

public static class TextureScale
{
	/// <summary>Resizes the texture in place to newWidth x newHeight, each new pixel interpolated from the four nearest old ones.</summary>
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		int w = tex.width, h = tex.height;
		Color[] stari = tex.GetPixels();
		var novi = new Color[newWidth * newHeight];
		// Corners map onto corners: new pixel x sits at old position x * (w - 1) / (newWidth - 1).
		float kx = newWidth > 1 ? (float)(w - 1) / (newWidth - 1) : 0, ky = newHeight > 1 ? (float)(h - 1) / (newHeight - 1) : 0;
		if (w > 0 && h > 0)
			for (int y = 0; y < newHeight; y++)
			{
				float fy = y * ky;
				int y0 = Mathf.Min((int)fy, h - 1), y1 = Mathf.Min(y0 + 1, h - 1);
				for (int x = 0; x < newWidth; x++)
				{
					float fx = x * kx;
					int x0 = Mathf.Min((int)fx, w - 1), x1 = Mathf.Min(x0 + 1, w - 1);
					Color dole = Color.Lerp(stari[y0 * w + x0], stari[y0 * w + x1], fx - x0);
					Color gore = Color.Lerp(stari[y1 * w + x0], stari[y1 * w + x1], fx - x0);
					novi[y * newWidth + x] = Color.Lerp(dole, gore, fy - y0);
				}
			}
		tex.Reinitialize(newWidth, newHeight);
		tex.SetPixels(novi);
		tex.Apply();
	}
}
