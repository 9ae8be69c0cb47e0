// Stand-in for Touch Controls Kit's InputManager: the on-screen controls give what the host sets.
using System.Collections.Generic;

namespace TouchControlsKit {
	public static class InputManager {
		static readonly Dictionary<(string, string), float> axes = new Dictionary<(string, string), float>();
		public static void SetAxis(string controllerName, string axisName, float value) => axes[(controllerName, axisName)] = value;
		public static float GetAxis(string controllerName, string axisName) => axes.GetValueOrDefault((controllerName, axisName));
	}
}
