/*
 * Turns a vertical drag that starts on this UI element into a zoom value. OnPointerDown arms
 * can_save_value. LateUpdate then claims a touch that begins while no finger is tracked and tells
 * the Player object to hold still. It turns that finger's downward movement into a percentage of
 * its start height, updates the radial bar and sends the value to the gun object. Lifting or
 * cancelling that finger, or having no touches, clears the claim and tells the player it may move.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class radial_slider_zoom : MonoBehaviour , IPointerDownHandler

{

	public Image	_bar;
	public RectTransform  button;
	
	public float 	_value;

	
	
	bool can_save_value;
	float	start_pos_val;
	float	final_change;
	
	bool touch_start;
	int slider_finger_id = -1;


	GameObject	player_obj;


	public void OnPointerDown ( PointerEventData eventData ){
		
		can_save_value	= true;

	}


	// Use this for initialization
	void Start () {

		player_obj = GameObject.FindGameObjectWithTag("Player");
		
		
	}


	void LateUpdate()
	{

		if(can_save_value)
		{


			if (Input.touchCount > 0)
			{
				foreach (Touch touch in Input.touches)
				{
					
					if(!touch_start)
					{
						if (touch.phase == TouchPhase.Began && slider_finger_id == -1)
						{
							// slider_finger_id of -1 means no finger is tracked, so only one
							// finger drives the slider at a time.
							slider_finger_id = touch.fingerId;
							
							start_pos_val		=	touch.position.y;
							
							touch_start	= true;

							player_obj.SendMessage("do_not_move" , slider_finger_id);

							
						}
					}
						else if (touch_start && touch.phase == TouchPhase.Began && slider_finger_id == -1 )
						{

							slider_finger_id = touch.fingerId;
							start_pos_val		=	touch.position.y;
						
							player_obj.SendMessage("do_not_move" , slider_finger_id);
							
						}
					if (touch.phase == TouchPhase.Moved && slider_finger_id == touch.fingerId)
					{
						
						
						// Example: a finger that starts at y 400 and moves to y 300 gives a change
						// of 100, then 10000, then 25 after division by the start height.
						final_change		=	start_pos_val - touch.position.y;
						
						_value				=	final_change*100;
						
									

						// The expression reduces to start_pos_val, so the percentage is measured
						// against the finger's starting y in pixels.
						float	start_height		=	Screen.height -  (Screen.height - start_pos_val );
						
						
						_value				=	_value/start_height;

						value_change(_value);
						// The gun receives the value even when value_change rejects it as out of
						// range, such as a negative value from an upward drag.
						GameObject.FindGameObjectWithTag("gun").SendMessage("fov_radial_slider_value" , _value);

					}
				
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{
							if(slider_finger_id == touch.fingerId )
							{
								
								
								slider_finger_id	= -1;
								
								can_save_value 	= 	false;

								player_obj.SendMessage("now_move");


							}
						}

				}

			}

			else if (Input.touchCount <= 0)
			{

				slider_finger_id	= -1;
				
				can_save_value 	= 	false;
				
				player_obj.SendMessage("now_move");


			}






		}
		
	}
	
	
	public void value_change(float _value)
	{
		// Values below 0 or at 100 and above leave the bar and button unchanged.
		if (_value >= 100 || _value < 0)
		{
					return;
		}
		
		// Example: 25 gives a fill of 0.25 * 155 / 360, about 0.108, and a turn of 38.75 degrees,
		// so the dial never passes 155 degrees.
		float percent	= ( _value / 100) * 155/360;
		
		_bar.fillAmount = percent;
		
		float angle		= percent * 360;
		
		button.localEulerAngles = new Vector3(0,0, -angle );

	}


	public void not_move_at_this_id(int id)
	{

	}
}
