// Stand-in for Unity's UI Text and Button, and for the namespaces of Unity IAP that
// OpAnimControl names and does not use.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		private List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners)
				call ();
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;

		public UnityEvent onClick { get; } = new UnityEvent ();
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}
}

namespace Stores
{
	public enum AppStore
	{
		NotSpecified
	}
}
