/*
 * Owns one canvas instance made from prefab. Show creates it only when prefab is set and no canvas
 * exists; Hide destroys it; IsActive reports which state holds. Subclasses wire their hooks after
 * base.Show.
 */
using UnityEngine;

public class UIBase {

	public Canvas prefab;
	private Canvas _myCanvas;
	private bool _isActive;

	public Canvas GetCanvas {
		get{ return _myCanvas; }
	}

	public virtual void SetInitialValue (string pContent){
		
	}

	public virtual void Show() {
		if (prefab == null)
			return;
		
		if (_myCanvas != null) {
			return;
		}
		_myCanvas = (Canvas)MonoBehaviour.Instantiate (prefab, Vector3.zero, Quaternion.identity);

		_isActive = true;
	}

	public virtual void Hide()
	{
		if (_myCanvas == null)
			return;

		MonoBehaviour.Destroy (_myCanvas.gameObject);

		_myCanvas = null;

		_isActive = false;
	}

	public bool IsActive(){
		return _isActive;
	}
}
