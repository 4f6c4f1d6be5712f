// Stand-in for the Unity engine: Object (== null once destroyed, Destroy, Instantiate, Find*).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) { return a is null || b is null ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		static bool Dead(Object o) { return o is null || o.destroyed; }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Done at the end of the frame when called during one, else at once.
		public static void Destroy(Object obj)
		{
			if (obj is null) return;
			// Unity delays destruction to the end of the current update loop even outside a frame,
			// so the immediate kill here has no Unity counterpart.
			if (Engine.inFrame) Engine.doomed.Add(obj); else Engine.Kill(obj);
		}

		/// <summary>
		/// This marks any object without a check, but LoadScene only reads the root's flag, so
		/// marking a child spares nothing; Unity also warns when DontDestroyOnLoad is given a
		/// non-root object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).keep = true; }

		public static Object FindObjectOfType(Type type) { return Live(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) { return Live(type).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Live(typeof(T)).Cast<T>().ToArray(); }

		static IEnumerable<Object> Live(Type type)
		{
			// This searches components only, so asking for GameObject finds nothing, unlike Unity,
			// which returns active GameObjects too.
			return Engine.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy);
		}

		public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original, position, rotation); }

		// Copies the whole tree; references into the tree are pointed at the copies. The copies wake when all is done.
		static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			var src = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			Engine.Defer(() =>
			{
				var t = Copy(src, map).transform;
				t.gameObject.name = src.name + "(Clone)";
				t.localPosition = position ?? src.transform.position;
				t.localRotation = rotation ?? src.transform.rotation;
				foreach (var p in map) if (p.Key is Component && !(p.Key is Transform)) Fields(p.Key, p.Value, p.Key.GetType(), map);
			});
			return (T)map[original];
		}

		static GameObject Copy(GameObject s, Dictionary<Object, Object> map)
		{
			var d = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
			Transform st = s.transform, t = d.transform;
			map[s] = d; map[st] = t;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (var c in s.components.ToArray())
			{
				if (c is Transform) continue;
				var k = d.Add(c.GetType());
				map[c] = k;
				if (c is Behaviour) ((Behaviour)k).on = ((Behaviour)c).on;
			}
			foreach (var kid in st.kids.ToArray())
			{
				var ct = Copy(kid.gameObject, map).transform;
				ct.p = t; t.kids.Add(ct);
			}
			return d;
		}

		// Public and [SerializeField] fields, as Unity serializes them.
		static void Fields(object s, object d, Type t, Dictionary<Object, Object> map)
		{
			for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						f.SetValue(d, Dup(f.GetValue(s), map));
		}

		static object Dup(object v, Dictionary<Object, Object> map)
		{
			if (v is Object)
			{
				Object o;
				return map.TryGetValue((Object)v, out o) ? o : v;
			}
			var a = v as Array;
			if (a != null)
			{
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Dup(a.GetValue(i), map), i);
				return n;
			}
			var t = v == null ? null : v.GetType();
			if (v is IList && t.IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) n.Add(Dup(x, map));
				return n;
			}
			if (t != null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !(v is string) && !(v is Delegate))
			{
				var n = Activator.CreateInstance(t, true);
				Fields(v, n, t, map);
				return n;
			}
			return v;
		}
	}
}
