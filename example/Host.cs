using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's input part for the console host and the tests: find, tap, drag and show scene objects.
/// </summary>
public static class Host
{
	/// <summary>First active scene object with that name or a component of that type; "name#2" picks the second one.</summary>
	public static GameObject Find(string name)
	{
		int n = 1, i = name.LastIndexOf('#');
		if (i > 0 && int.TryParse(name.Substring(i + 1), out n)) name = name.Substring(0, i); else n = 1;
		var type = typeof(Component).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && t.IsSubclassOf(typeof(Component)));
		return Engine.SceneObjects.Where(o => (o.name == name || type != null && o.GetComponent(type) != null) && o.activeInHierarchy).Skip(n - 1).FirstOrDefault();
	}

	static GameObject Get(string name)
	{
		var go = Find(name);
		if (go == null) Engine.Print("no object: " + name);
		return go;
	}

	public static void Tap(string name, string method = "OnClick", params object[] args)
	{
		var go = Get(name);
		if (go == null) return;
		if (args.Length == 0) { go.SendMessage(method); return; }
		var types = args.Select(a => a.GetType()).ToArray();
		foreach (var t in typeof(MonoBehaviour).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour)) && !t.ContainsGenericParameters))
		{
			var c = go.GetComponent(t);
			var m = c == null ? null : t.GetMethod(method, types);
			if (m != null) { m.Invoke(c, args); return; }
		}
		Engine.Print("no method: " + name + "." + method);
	}

	public static void Drag(string name, Vector3 worldPoint)
	{
		var go = Get(name);
		if (go == null) return;
		Engine.SetMouse(Camera.main.WorldToScreenPoint(go.transform.position));
		go.SendMessage("OnMouseDown");
		Engine.SetMouse(Camera.main.WorldToScreenPoint(worldPoint));
		go.SendMessage("OnMouseDrag");
		go.SendMessage("OnMouseUp");
	}

	// Hidden strings decode to junk that may hold control characters; they are escaped to keep one object a line.
	static string Esc(string s)
	{
		return string.Concat(s.Select(c => c < ' ' ? "\\x" + ((int)c).ToString("x2") : c.ToString()));
	}

	public static string Show()
	{
		var sb = new StringBuilder();
		foreach (var go in Engine.SceneObjects.Where(o => o.activeInHierarchy))
		{
			var p = go.transform.position;
			sb.Append(Esc(go.name)).Append(" (").Append(p.x).Append(", ").Append(p.y).Append(")");
			var label = go.GetComponent<UILabel>();
			var mesh = go.GetComponent<tk2dTextMesh>();
			if (label != null) sb.Append(" \"").Append(Esc(label.text)).Append('"');
			if (mesh != null) sb.Append(" \"").Append(Esc(mesh.text)).Append('"');
			sb.AppendLine();
		}
		return sb.ToString();
	}
}
