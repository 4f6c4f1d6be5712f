// Stand-in for the Unity engine: GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool active = true, keep, asset;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.prefabDepth > 0;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!asset) Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			var all = Tree();
			var was = all.Select(o => o.activeInHierarchy).ToArray();
			active = value;
			if (asset) return;
			for (int i = 0; i < all.Count; i++)
			{
				if (all[i].activeInHierarchy == was[i]) continue;
				foreach (var c in all[i].components.ToArray())
				{
					if (!value) { if (c.awoken) Engine.Enable(c, false); Engine.Stop(c); }
					else if (c.awoken) Engine.Enable(c, true);
					else Engine.Awaken(c);
				}
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			return Add(componentType);
		}

		internal Component Add(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (!asset) { Engine.components.Add(c); Engine.Awaken(c); }
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return GetComponent(typeof(T)) is T c ? c : default(T); }

		public T GetComponentInChildren<T>()
		{
			// Tree lists the hierarchy breadth-first, so a grandchild is found only after every
			// child has been checked; Unity searches depth-first.
			foreach (var g in Tree()) if (g.activeInHierarchy && g.GetComponent(typeof(T)) is T c) return c;
			return default(T);
		}

		// Calls the method (any access) on every component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			bool any = false;
			foreach (var c in components.ToArray())
			{
				var m = c is MonoBehaviour ? Engine.Method(c.GetType(), methodName, value == null ? 0 : 1) : null;
				if (m != null) { any = true; Engine.Call(c, m, value); }
			}
			if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag just yields an empty array here, while Unity throws for a tag that
			// is not defined.
			return Engine.objects.Where(g => g.tag == tag && !g.destroyed && g.activeInHierarchy).ToArray();
		}

		internal List<GameObject> Tree()
		{
			var l = new List<GameObject> { this };
			for (int i = 0; i < l.Count; i++) l.AddRange(l[i].transform.kids.Select(k => k.gameObject));
			return l;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				if (awoken && gameObject.activeInHierarchy && !value) Engine.Enable(this, false);
				on = value;
				if (awoken && gameObject.activeInHierarchy && value) Engine.Enable(this, true);
			}
		}
	}
}
