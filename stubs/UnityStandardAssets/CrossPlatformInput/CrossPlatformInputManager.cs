// Small replacement for the standard assets' cross-platform input: SetAxis keeps each virtual axis's value
// by name, and GetAxis reads it back.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static void SetAxis (string name, float value) {
			axes[name] = value;
		}

		public static float GetAxis (string name) {
			return axes.TryGetValue (name, out float value) ? value : 0f;
		}
	}
}
