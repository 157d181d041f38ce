// Stand-in for the Unity engine: the UI components the scripts use. Nothing is drawn; a click is
// the host calling Button.Click.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public sealed class Text : Behaviour
	{
		public string text = "";
	}

	public sealed class Image : Behaviour
	{
		public Sprite sprite;
	}

	public sealed class RawImage : Behaviour
	{
		public Texture texture;
	}

	public sealed class Button : Behaviour
	{
		public bool interactable = true;
		public readonly List<Action> onClick = new List<Action>();

		public Image image { get { return GetComponent<Image>(); } }

		// A click reaches the listeners only on an interactable button that is on screen.
		public bool Click()
		{
			if (!interactable || !enabled || !gameObject.activeInHierarchy)
				return false;
			foreach (Action listener in onClick.ToArray())
				listener();
			return true;
		}
	}
}
