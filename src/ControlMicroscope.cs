/*
 * On level 5 only, this turns a mouse drag into a joystick: the knob sits half a unit from the pad
 * toward the pointer, and the view point drifts that way inside a box. InitStart must run first,
 * because pad, control and ViewPoint are looked up by name in its coroutine.
 */
using System;
using UnityEngine;
using System.Collections;

public class ControlMicroscope : MonoBehaviour 
{
   public Transform pad;
   public Transform control;
   private bool _buttonPress;
   private Vector3 _distan;
   private Vector3 _pos;
   
   public Transform  ViewPoint;
   
   private Vector3 _posView = Vector3.zero;
   
   private RaycastHit2D _hit;

	private float speedControl = 2;

	public void InitStart()
	{
		StartCoroutine(WaitForInstance());
	}
	IEnumerator WaitForInstance()
	{
	
		yield return new WaitForSeconds(0.0f);
		if (Manager.Level == 5) 
		{
	
				Debug.Log("Level: kkm" + Manager.Level);

				pad = GameObject.Find("luv_1").transform;
				control = GameObject.Find("luv_2").transform;
				ViewPoint = GameObject.Find ("new-luv").transform;

		} 
	}

	private void Update()
	{
		if(Manager.Level != 5)
			return;
		Control();
	}

	public void Control()
	{
		_pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		_distan = _pos - pad.position;

		_pos.z = 0;

		Vector2 screen = Camera.main.ScreenPointToRay(Input.mousePosition).origin;;
		
		_hit = Physics2D.Raycast(screen, Vector2.zero, 2000);

		// A press starts a drag unless it lands on a collider whose name starts with Tools, so
		// grabbing a tool doesn't also steer the view.
		if (Input.GetMouseButtonDown(0)) {
						_buttonPress = true;
						if (_hit.collider != null) {
								if (_hit.collider.name.StartsWith ("Tools")) {
										_buttonPress = false;
								}
						}
				}
		if(_buttonPress && _distan.x!=0 && _distan.y!=0)
		{	
			// Normalises the pad-to-pointer offset and scales it to length 0.5, e.g. offset (3,4)
			// gives (0.3,0.4).
			_pos.x = 0.5f * _distan.x / Mathf.Sqrt(_distan.x * _distan.x + _distan.y * _distan.y);
			_pos.y = 0.5f*_distan.y/Mathf.Sqrt(_distan.x*_distan.x+_distan.y*_distan.y);

			control.transform.localPosition =_pos;
			
			// The step is 0.06 times the knob offset (0.03 × speedControl 2), applied only while
			// the view point's local position plus the step stays within x ±1.5 and y ±1.
			if (ViewPoint.localPosition.x + _pos.x * 0.03f*speedControl >= - 1.5f && ViewPoint.localPosition.x + _pos.x * 0.03f* speedControl <= 1.5f
				&& ViewPoint.localPosition.y+ _pos.y*0.03f*speedControl >=-1 && ViewPoint.localPosition.y+_pos.y*0.03f*speedControl<=1 ) 
			{
				_posView.x += _pos.x * 0.03f*speedControl;
				_posView.y += _pos.y * 0.03f *speedControl;
				_posView.z = 0;
				ViewPoint.position =_posView;			
			}
		
		}

		if (Input.GetMouseButtonUp(0))
		{
			_buttonPress = false;

			_pos = pad.position;
			
			control.transform.position = _pos;	
		}
	}
}
