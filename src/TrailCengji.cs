/*
 * Sets a sorting order once at start, either on a Canvas (added if missing) with overrideSorting
 * or, when isUI is off, on every Renderer in this object and its children.
 */
using UnityEngine;

//2d下处理特效图层
public class TrailCengji : MonoBehaviour
{
	public int order;
	public bool isUI= true;



	void Start ()
	{
		if (isUI) {
			Canvas can = GetComponent<Canvas> ();
			if (can == null) {
				can = gameObject.AddComponent<Canvas> ();
			}	
			can.overrideSorting = true;
			can.sortingOrder = order;
		} else {
			Renderer[] rs = GetComponentsInChildren<Renderer> ();
			foreach (var r in rs) {
				r.sortingOrder = order;
			}
		}
	}	


}
