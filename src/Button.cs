/*
 * Turns touch or left-mouse input into press, drag and release events for an object with a
 * collider. Each frame it advances a four-state phase, takes the screen point, and raycasts from
 * the main camera. The object reports state changes while the pointer is over it, and reports a
 * press when a touch that began on it is released on it. A hit counts as this button when the hit
 * object's name equals this object's name. The hooks are empty here, and overrides receive the
 * events.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class Button : MonoBehaviour {
	public RaycastHit hit;
	
	[HideInInspector]
	public Vector2 touchLocation;
	[HideInInspector]
	public int touchPhase = 0;
	[HideInInspector]
	public bool pressStartedHere = false;
	[HideInInspector]
	public bool isTouched = false;
	[HideInInspector]
	public Vector3 worldPosition;
	
	public virtual void ButtonStateChange (bool isSelected)
	{
	}
	
	public virtual void ButtonPressed ()
	{
	}
	
	public virtual System.Collections.IEnumerator MoveButton (Vector3 startPosition, Vector3 endPosition)
	{
		yield break;
	}
	
	public virtual void Update()
	{
		setTouchPhase();
		setTouchLocation();
		
		Ray ray = new Ray();
		// A press counts only if the ray on its first frame hits this object, so drags that start
		// elsewhere and pass over it are ignored.
		if(touchPhase == 1)
		{
			ray = Camera.main.ScreenPointToRay(touchLocation);
			worldPosition = setWorldPosition(ray);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.gameObject.name == gameObject.name)
				{
					pressStartedHere = true;
				  	isTouched = true;
					this.ButtonStateChange(true);
				}
			}
		}
		else if(touchPhase == 2 && pressStartedHere)
		{
			ray = Camera.main.ScreenPointToRay(touchLocation);
			worldPosition = setWorldPosition(ray);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform.gameObject.name == gameObject.name)
				{
					if(!isTouched)
					{
						isTouched = true;
						this.ButtonStateChange(true);
					}
				}
				else
				{
					if(isTouched)
					{
						isTouched = false;
						this.ButtonStateChange(false);
					}
				}
			}
			else
			{
				if(isTouched)
				{
					isTouched = false;
					this.ButtonStateChange(false);
				}
			}
		}
		else if(touchPhase == 3)
		{
			ray = Camera.main.ScreenPointToRay(touchLocation);
			if(Physics.Raycast(ray, out hit))
			{
				if(pressStartedHere && hit.transform.gameObject.name == gameObject.name)
				{
					this.ButtonPressed();
				}
			}
			
			// Release clears pressStartedHere, so only a press that starts here fires on release.
			pressStartedHere = false;
			if(isTouched)
		  	{	
				isTouched = false;
				this.ButtonStateChange(false);
		  	}
			
			worldPosition = Vector3.zero; 
		}
	}
	
	private Vector3 setWorldPosition(Ray ray)
	{
		if (Physics.Raycast(ray, out hit))
		{
			return hit.point;
		}
	    return Vector3.zero;
	}

	private void setTouchLocation()
	{
		// The first touch wins over the mouse. With neither down, the last location is kept, so
		// the release frame raycasts where the finger or cursor was last seen.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			touchLocation = touch.position;
		}
		else if (Input.GetMouseButton (0))
		{
			touchLocation = Input.mousePosition;
		}
	}

	private void setTouchPhase ()
	{
		// Any input held moves 0 to 1, then 1 or 2 to 2. With none held, 1 or 2 go to 3, and 3
		// always drops to 0 on the next frame, held or not.
		if (touchPhase == 0 && Input.touchCount > 0 || touchPhase == 0 && (Input.GetMouseButton (0)))
		{
			touchPhase = 1;
		}
		else if (touchPhase == 1 && Input.touchCount > 0 || touchPhase == 1 && (Input.GetMouseButton (0)))
		{
			touchPhase = 2;
		}
	    else if (touchPhase == 2 && Input.touchCount > 0 || touchPhase == 2 && (Input.GetMouseButton (0)))
		{
			touchPhase = 2;
		}
		else if (touchPhase == 1 && Input.touchCount == 0 || touchPhase == 1 && !(Input.GetMouseButton (0)))
		{
			touchPhase = 3;
		}
		else if (touchPhase == 2 && Input.touchCount == 0 || touchPhase == 2 && !(Input.GetMouseButton (0)))
		{
			touchPhase = 3;
		}
		else if (touchPhase == 3 && Input.touchCount == 0 || touchPhase == 3 && !(Input.GetMouseButton (0)))
		{
			touchPhase = 0;
		}
		else 
		{
			touchPhase = 0;
		}
	}
}
