// The host's commands: taps (SendMessage), keys, drags, the motion controller and SDK, saved
// prefs, waits and show.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	public static class Host
	{
		/// <summary>Carries out one command line; answers the seconds to let the frames run after it.</summary>
		public static float Execute(string line)
		{
			// Runs of spaces count as one separator. Multi-word object names are rebuilt from the
			// split words, so "drag Scroll Bar 0.5" names "Scroll Bar" with single spaces between
			// the words.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A blank or all-space line does nothing and asks for no wait.
			if (words.Length == 0) { return 0; }
			string rest = string.Join(" ", words.Skip(1));
			switch (words[0])
			{
				case "wait":
					// Only wait answers a nonzero delay, and the caller holds later commands until
					// that much frame time has passed. A value that is not a number makes
					// float.Parse throw.
					return float.Parse(rest, CultureInfo.InvariantCulture);
				case "key":
					// The name must match a KeyCode member exactly. The press lasts one frame
					// only, because Engine.Frame clears pressed keys at its end.
					Engine.PressKey(Enum.Parse<KeyCode>(rest));
					return 0;
				// These guarded cases have to stay ahead of the plain motion case, which would
				// otherwise read "sdk" or "turn" as a coordinate.
				case "motion" when words[1] == "sdk":
					MotionSdkLib.mLoadingStatus = int.Parse(words[2], CultureInfo.InvariantCulture);
					return 0;
				case "motion" when words[1] == "turn":
					MotionSdkLib.landscapeLeft = words[2] == "left";
					return 0;
				case "motion":
					// "motion off" disconnects. Any other plain motion line connects and takes x
					// and y from the next two words, so "motion 0.2 -1" gives x 0.2 and y -1.
					MotionSdkLib.mIsConnected = rest != "off";
					if (MotionSdkLib.mIsConnected)
					{
						MotionSdkLib.x = float.Parse(words[1], CultureInfo.InvariantCulture);
						MotionSdkLib.y = float.Parse(words[2], CultureInfo.InvariantCulture);
					}
					return 0;
				case "pref":
					// The key is one word, and the value is every word after it, joined by single
					// spaces.
					PlayerPrefs.SetString(words[1], string.Join(" ", words.Skip(2)));
					return 0;
				case "drag":
					// The last word is the value and the words in between name the object, so
					// "drag VolumeSlider 0.3" gives 0.3. A scroll bar on the object is tried
					// before a slider.
					float value = float.Parse(words.Last(), CultureInfo.InvariantCulture);
					GameObject target = Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
					if (target?.GetComponent<UIScrollBar>() is UIScrollBar bar) { bar.value = value; }
					else if (target?.GetComponent<Slider>() is Slider slider) { slider.value = value; }
					else { Console.WriteLine("drag: no scroll bar or slider " + line); }
					return 0;
				case "show":
					GameObject shown = Find(rest);
					// Show recurses through children, so showing a root prints its whole subtree.
					Console.WriteLine(shown == null ? "show: no object " + rest : Show(shown));
					return 0;
			}
			// Any other line is read as object, then method, then an optional argument.
			// GameObject.Find sees only active objects, unlike Find below. The remaining words go
			// as one string, or as null when there are none.
			GameObject receiver = GameObject.Find(words[0]);
			if (receiver == null || words.Length < 2)
			{
				Console.WriteLine("no active object or method: " + line);
				return 0;
			}
			receiver.SendMessage(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
			return 0;
		}

		/// <summary>An object by name or path, active or not.</summary>
		public static GameObject Find(string path)
		{
			return Engine.FindAny(path);
		}

		/// <summary>The object's tree: active or not, and each component's public values.</summary>
		public static string Show(GameObject go, int depth = 0)
		{
			StringBuilder sb = new StringBuilder();
			// Each level indents two more spaces, and component lines get two more below their
			// object's line.
			string indent = new string(' ', depth * 2);
			Transform t = go.transform;
			sb.Append(indent).Append(go.name).Append(go.activeSelf ? " [active]" : " [inactive]");
			if (t.localPosition != Vector3.zero) { sb.Append(" pos ").Append(t.localPosition); }
			// The test uses the Euler angles, but the value printed is the quaternion.
			if (t.localRotation.eulerAngles != Vector3.zero) { sb.Append(" rot ").Append(t.localRotation); }
			if (t is RectTransform rt && (rt.sizeDelta.x != 0 || rt.sizeDelta.y != 0)) { sb.Append(" size ").Append(rt.sizeDelta); }
			sb.AppendLine();
			// Position, rotation and size are already on the header line, so Transform components
			// are skipped.
			foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			{
				Type type = c.GetType();
				// Gathers public instance fields, public instance properties that are not indexers
				// and not declared on Component or UnityEngine.Object, and public static
				// properties declared on the exact component type. Any entry that Format turns
				// into null is dropped.
				var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => (f.Name, f.GetValue(c)))
					.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
						.Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0)
						.Select(p => (p.Name, p.GetValue(c))))
					.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Select(p => (p.Name, p.GetValue(null))))
					.Select(v => (v.Name, text: Format(v.Item2))).Where(v => v.text != null);
				sb.Append(indent).Append("  ").Append(type.Name).Append(": ").AppendLine(string.Join(", ", values.Select(v => v.Name + "=" + v.text)));
			}
			foreach (Transform child in t) { sb.Append(Show(child.gameObject, depth + 1)); }
			return sb.ToString();
		}

		private static string Format(object value)
		{
			// Case order matters. A string is IEnumerable, and Texture and Sprite are
			// UnityEngine.Object, so they must be matched before the broader cases that would hide
			// them.
			switch (value)
			{
				// A null value prints as "null" and is listed, unlike the null return below, which
				// drops the entry.
				case null: return "null";
				case string s: return "\"" + s.Replace("\n", "\\n") + "\"";
				case Texture tex: return tex.name + " " + tex.width + "x" + tex.height;
				case Sprite sp: return sp.name + " " + sp.texture.width + "x" + sp.texture.height;
				case UnityEngine.Object _: return null;
				case IEnumerable _: return null;
				// Only value types print, in invariant culture, so 0.5f gives "0.5" whatever the
				// machine's locale. Other reference types are dropped.
				default: return value.GetType().IsValueType ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
			}
		}
	}
}
