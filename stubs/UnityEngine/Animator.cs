// Stand-in for the part of Unity's engine that the game calls: the Animator.
// The animator controllers and clips made in Unity's editor are missing; in their place the scene
// gives each Animator its bool parameters in order, the state each one leads to, and a default state.
// Each state plays a blank placeholder clip of clipLength seconds of game time.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animator : Component
	{
		public const float clipLength = 0.5f;
		public string[] parameters = new string[0];
		public string[] states = new string[0];
		public string defaultState;
		public string state;
		float played;
		Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			values[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return values.TryGetValue(name, out value) && value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + state) };
		}

		public static int StringToHash(string name)
		{
			int hash = 0;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		// Once a frame: moves to the wanted state at once from the default state,
		// from any other state once that state has played its clip.
		internal void Update()
		{
			if (state == null)
				state = defaultState;
			played += Time.deltaTime;
			string wanted = Wanted();
			if (wanted != state && (state == defaultState || played >= clipLength))
			{
				state = wanted;
				played = 0;
			}
		}

		string Wanted()
		{
			for (int i = 0; i < parameters.Length; i++)
				if (GetBool(parameters[i]))
					return states[i];
			return defaultState;
		}
	}
}
