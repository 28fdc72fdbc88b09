/*
 * Plays a pop-in scale animation on an object each time it is enabled, easing its scale from
 * initial_scale_factor toward final_scale_factor along an editor curve. incrementStep runs from 0
 * to 1 at a rate set by speed, by the hit sound's length, or by a fixed step while time is paused.
 * When it reaches 1, the next_obj objects are shown. Start handles the first activation and
 * OnEnable handles every later one.
 */
using UnityEngine;

public class popup_scaling : MonoBehaviour
{
    public AnimationCurve curve; // attatch a curve here(via editor)
    private Vector3 targetToReach; // it stores target to reach 
    private Vector3 currentPosition;
    [HideInInspector]
    public float incrementStep;  // an effector that dettermnes distance that you have been travled from initial position to towards target position 

    Transform thisTransform;
    [Range(0.0f,1.0f)]
    public float speed = 1.0f;
    public GameObject[] next_obj;
    private bool once = false;

    private Vector3 start_scale;
    private Vector3 final_scale;

    public float initial_scale_factor;
    public float final_scale_factor;
    public bool QuickSlideOnEnable = true;
    public Vector3 quickSlideDistance = new Vector3(-200,0,0);
    public bool is_sound_depended = false;
    public AudioClip hit_sound;
    AudioSource sound_player;

    float sound_time;
    /// <summary>
    /// Stays true until Start runs, so the very first OnEnable, which comes before Start, does
    /// nothing.
    /// </summary>
    bool first_time = true;
    /// <summary>
    /// Inspector value of is_sound_depended, kept because Update clears the live flag after the
    /// second hit.
    /// </summary>
    bool sound_depended_setting;

    public GameObject sound_end_effect;
    public float instantiate_z_pos = -22f;

    private void OnEnable()
    {
        if(first_time)
        {
            return;
        }
        once = false;
        // Restores the flag that Update cleared during the previous run.
        is_sound_depended = sound_depended_setting;

        if(next_obj.Length > 0)
        {
            foreach (GameObject next_i in next_obj)
            {
                next_i.SetActive(false);
            }
        }
        thisTransform = GetComponent<Transform>();  // get position form transform of a gameObject
        targetToReach = thisTransform.position;
        // Without QuickSlideOnEnable, the scale and incrementStep are not reset, so a completed
        // popup shows next_obj again on the next frame.
        if (QuickSlideOnEnable)
        {
            transform.localScale = (new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor));
            incrementStep =  0.0f;
            if (is_sound_depended && GameManager1.sound_volume > 0.0f)
            {
                sound_player = GetComponent<AudioSource>();
                sound_player.PlayOneShot(hit_sound, 1.0f);
                // The clip length sets the animation duration; for example, a 0.5 s clip makes
                // incrementStep grow by 2 per second.
                sound_time = hit_sound.length;
               once = false;
            }
        }
      
    }
    void Start()
    {

        first_time = false;
        once = false;
        sound_depended_setting = is_sound_depended;
        if (next_obj.Length > 0)
        {
            foreach (GameObject next_i in next_obj)
            {
                next_i.SetActive(false);
            }
        }
        if (QuickSlideOnEnable)
        {
            transform.localScale = (new Vector3(initial_scale_factor, initial_scale_factor, initial_scale_factor));
            incrementStep = 0.0f;
            if (is_sound_depended && GameManager1.sound_volume > 0.0f)
            {
                sound_player = GetComponent<AudioSource>();
                sound_time = hit_sound.length;
            }
        }
    }

    void Update()
    {
        // once makes next_obj activate a single time per run; OnEnable clears it.
        if (incrementStep >= 1.0f)   // first line is checking that increment step is completed (i.e we have travelled from START POSITION TO TARGET POSITION)
        {
            if(!once)
            {
                once = true;
                if(next_obj.Length > 0)
                {
                    foreach (GameObject next_i in next_obj)
                    {
                        next_i.SetActive(true);
                    }
                }
            }
            return;
        }
        else
        {
            

            // Time.deltaTime shrinks with timeScale, so a paused game advances by a fixed 0.03 per
            // frame (about 34 frames to finish), on top of the branch below.
            if (Time.timeScale <= 0.1f)
            {
                incrementStep += 0.03f;
                // Lerp starts from the current scale, so each frame closes the given fraction of
                // the remaining gap; the scale reaches the final value once the curve returns 1.
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
               

            }
            if (is_sound_depended && GameManager1.sound_volume > 0.0f)
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
                incrementStep += (Time.deltaTime) / sound_time;
                if (incrementStep >= 0.1f && !once)
                {
                    sound_player.PlayOneShot(hit_sound, 1.0f);
                    Instantiate(sound_end_effect,new Vector3(transform.position.x,transform.position.y,instantiate_z_pos),Quaternion.identity);
                    // Clearing the flag makes the second hit sound and effect play only once.
                    // Later frames switch to the speed-driven branch, until the next enable
                    // restores it.
                    is_sound_depended = false;
                }
            }
            else
            {
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(final_scale_factor, final_scale_factor, final_scale_factor), curve.Evaluate(incrementStep));
                // With speed 1 the run lasts about one second, and lower speeds stretch it.
                incrementStep += speed * Time.deltaTime;
            }

        }
    }
   
}
