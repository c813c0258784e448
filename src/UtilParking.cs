/*
 * Collects static helpers for material alpha, angle wrapping, time formatting, opening URLs from
 * web builds and copying NGUI anchor points.
 */
using UnityEngine;

public static class UtilParking
{
	public static void SetAlpha(GameObject gameObj, float alphaValue)
	{
		// Reading Renderer.material gives the renderer its own material instance, so only this
		// object's alpha changes.
		Material accessMaterial = gameObj.GetComponent<Renderer>().material;
		Color tempColor = accessMaterial.color;
		tempColor.a = alphaValue;
		accessMaterial.color = tempColor;
	}

	public static float NormalizeAngleDeg(float value)
	{
		value *= Mathf.Deg2Rad;

		// Wraps any angle into -180 to 180 through sine and cosine, so 270 gives -90.
		return Mathf.Atan2(Mathf.Sin(value), Mathf.Cos(value)) * Mathf.Rad2Deg;
	}

	public static float ShortAngleDifDeg(float val1, float val2)
	{
		// Signed shortest difference, so 10 minus 350 gives 20.
		return NormalizeAngleDeg(val1 - val2);
	}

	public static string FormatSeconds(float time)
	{
		// Formats minutes, seconds and hundredths, each padded to two digits, so 65.5 gives
		// 01:05:50; minutes are not rolled into hours.
		return string.Format("{0:D2}:{1:D2}:{2:D2}",((int)time) / 60, ((int)time) % 60, ((int)(time*100)) % 100);
	}

	public static void OpenURL(string url, string source = "")
	{
		Debug.Log("Open Url: "+url);

		if(Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			// Web players redirect the page by JavaScript to url, then the page's hostname with
			// its first 'www' removed, then source; both strings are escaped before they are
			// quoted.
			Application.ExternalEval("window.location='"+EscapeJs(url) + "' + window.location.hostname.replace('www','') +'" + EscapeJs(source) + "';");
		}
		else if(Application.platform == RuntimePlatform.WebGLPlayer)
		{
			// WebGL builds pass url and source to a page function named OpenURL; on other
			// platforms only the log line runs.
			Application.ExternalCall("OpenURL", url, source);
		}
	}

	private static string EscapeJs(string value)
	{
		if(value == null)
		{
			return value;
		}
		// Backslashes are doubled first so that the backslashes added for quotes and line breaks
		// are not doubled again; null is returned unchanged.
		return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	public static UIRect.AnchorPoint cloneAnchor(UIRect.AnchorPoint mAnchorPoint)
	{
		// Builds a new AnchorPoint with the same target, relative and absolute values, so changing
		// the copy leaves the original as it is.
		UIRect.AnchorPoint clone = new UIRect.AnchorPoint();
		clone.Set(mAnchorPoint.target, mAnchorPoint.relative, mAnchorPoint.absolute);

		return clone;
	}
}
