// Stand-in for Unity UI (UnityEngine.UI and UnityEngine.Events): texts, images and buttons whose
// click list the host fills as the inspector would.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> arrListener = new List<UnityAction>();
		public void AddListener(UnityAction act) { arrListener.Add(act); }
		public void Invoke()
		{
			foreach (UnityAction act in arrListener.ToArray())
			{
				try { act(); } catch (Exception e) { Engine.Report(e); }
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		float m_fFill = 1f;
		public Sprite sprite;
		public float fillAmount { get => m_fFill; set => m_fFill = Mathf.Clamp(value, 0f, 1f); }
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
