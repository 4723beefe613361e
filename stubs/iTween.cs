// Stand-in for iTween: each tween reaches its end value at once (position, no net move for a
// shake, the alpha "a" of the object's widget). Not iTween's code.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { target.transform.position = position; }

	public static void ShakePosition(GameObject target, Hashtable args) { }

	public static void ColorTo(GameObject target, Hashtable args)
	{
		UIWidget widget = target.GetComponent<UIWidget>();
		if (widget != null && args.ContainsKey("a"))
		{
			Color c = widget.color;
			c.a = System.Convert.ToSingle(args["a"]);
			widget.color = c;
		}
	}
}
