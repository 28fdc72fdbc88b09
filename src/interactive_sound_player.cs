/*
 * Plays the level's voice lines and effects for other scripts, which find it through the
 * interactive_sound tag set in Awake and mostly call it with SendMessage by method name. Every
 * play method plays nothing when GameManager1.sound_volume is zero or less. Most fire a clip with
 * PlayOneShot at full volume or at generic_vol, picking a random entry when the field is an array.
 * generic_player adds a one-slot queue: while the source is playing, the next request is held and
 * played by the play_queued coroutine after current_clip's length.
 */
using UnityEngine;
using System.Collections;

public class interactive_sound_player : MonoBehaviour
{
	//---public
	public AudioSource	audio_player;
	public AudioClip[]	mans_left;
	public AudioClip[]	dont_waste_bullet;
	public AudioClip[]	golden_bullet;
	public AudioClip head_shot;
	public AudioClip[]	kill_them_all;
	public AudioClip	 looser;
	public AudioClip[]	mission_accom;
	public AudioClip	 open_fire;
	public AudioClip	 random_military_sound;
	public AudioClip	 request_air_support;
	public AudioClip	 shoot_for_head;
	public AudioClip	 try_again;
	public AudioClip	 try_some_time;
	public AudioClip	 under_heavy_fire;
	public AudioClip	 you_are_notgood;
	public AudioClip	 you_not_forjob;
	public AudioClip[] you_are_spotted;
	public AudioClip[] generic_mission_fail;
	public AudioClip spotted_sound;
	public AudioClip[] wave_sounds;
	public AudioClip fire_sound;


	//---private
	float	 generic_vol = 0.3f;
	bool is_queued =false;
	AudioClip queued_clip;
	AudioClip current_clip;

	void Awake()
	{
		// Tagging in Awake, ahead of Start methods, lets tag searches made from Start or later
		// find this object.
		this.gameObject.tag			= "interactive_sound" ;
		// This replaces any AudioSource assigned in the Inspector with the one on this object.
		audio_player					= this.GetComponent<AudioSource>();

	}

	public AudioClip barrel_blast;
	public AudioClip scream_sound;
	public AudioClip mission_ok_sound;
	public AudioClip zoom_sound;
	public AudioClip level_success;
	public AudioClip level_faile;
public AudioClip[] keyboard_sound;
	public void keyboard_sound_play()
	{
		if(GameManager1.sound_volume<=0) return;
		// Random.Range with int arguments excludes the upper bound; example: 4 clips give indexes
		// 0 to 3.
		int	ran_no	= Random.Range(0 , keyboard_sound.Length);
		audio_player.PlayOneShot(keyboard_sound[ran_no] , 1f);
	}
	void Start()
	{

		
	}

	

	public void play_mans_left(int no)
	{
		if(GameManager1.sound_volume<=0f) return;

		// An out-of-range or empty slot only logs a message instead of playing.
		if(no<mans_left.Length &&    mans_left[no]!=null)
		

				audio_player.PlayOneShot(mans_left[no] , generic_vol);

		
		else
		{
			print("check mans left array! there is a problem");
		}

	}



	public void play_looser()
	{	if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(looser , (1f));
	}

	public void play_mission_accomplished()
	{
		if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , mission_accom.Length);
		audio_player.PlayOneShot(mission_accom[ran_no] , generic_vol);
	}
	public void play_open_fire()
	{

		generic_player(open_fire);
	}
	public void play_random_military_sound()
	{
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(random_military_sound , (1f));
	}
	public void play_request_air_support()
	{
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(request_air_support , (1f));
	}
	
	public void play_under_heavyfire()
	{
		generic_player(you_not_forjob);
		
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(under_heavy_fire , (1f));
	}

	public void play_spotted_sound()
	{
		generic_player(spotted_sound);
		
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(spotted_sound , (1f));
	}
	public void play_generic_mission_fail()
	{

		
		if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , generic_mission_fail.Length);
		audio_player.PlayOneShot(generic_mission_fail[ran_no] , generic_vol );
	}
	public void play_wave_sound()
	{
		int ran_no = Random.Range(0, wave_sounds.Length);
		generic_player(wave_sounds[ran_no]);

	}
	public 	void generic_player(AudioClip sound_name)
	{
		if(GameManager1.sound_volume<=0f) return;
		// With no clip recorded yet, the request plays at once and becomes current_clip.
		if(current_clip!=null)
		{
				// The wait is the full length of current_clip counted from now, not from when it
				// began; example: a 3 second clip that is 1 second in delays the queued clip by 3
				// seconds.
				if(audio_player.isPlaying && current_clip!=null && !is_queued)
				{
						is_queued =true;
						queued_clip = sound_name;
						StartCoroutine(play_queued(current_clip.length));
				}
				else
				{
					// Otherwise the clip plays at once and replaces current_clip.
					current_clip = sound_name;
								audio_player.PlayOneShot(sound_name , generic_vol);

				}
		}
		else
		{
						current_clip = sound_name;
				audio_player.PlayOneShot(sound_name , generic_vol);
		}

	}

	IEnumerator play_queued(float time_to_wait)
	{
		// WaitForSeconds uses scaled time, so a timeScale of 0 holds the queued clip until time
		// resumes.
		yield return new WaitForSeconds(time_to_wait);
		// Clearing the flag frees the slot, and the queued clip becomes current_clip so the next
		// wait uses its length.
		is_queued =false;
		current_clip = queued_clip;
		audio_player.PlayOneShot(queued_clip , generic_vol);

	}
	

	public void play_youare_notforjob()
	{
		generic_player(you_not_forjob);
		
	}
	public void play_you_spotted()
	{
		if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , you_are_spotted.Length);
		audio_player.PlayOneShot(you_are_spotted[ran_no] , generic_vol );
	}
	public void play_youare_notgood()
	{
		
		generic_player(you_are_notgood);
	}

	public void play_dont_waste_bulet()
	{
		if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , dont_waste_bullet.Length);
		audio_player.PlayOneShot(dont_waste_bullet[ran_no] , generic_vol);
	}
	public void play_golden_shot()
	{
		// Unlike generic_player, this drops the golden shot line instead of queuing it while the
		// source is playing.
		if(GameManager1.sound_volume<=0f  ||  audio_player.isPlaying) return;
		int	ran_no	= Random.Range(0 , golden_bullet.Length);
		audio_player.PlayOneShot(golden_bullet[ran_no] , generic_vol );
	}
	public void play_head_shot()
	{	if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(head_shot , (1f));
	}
	/// <summary>
	/// play_kill_em_all and play_kill_them_all pick from the same kill_them_all array.
	/// </summary>
	public void play_kill_em_all()
	{	if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , kill_them_all.Length);
		audio_player.PlayOneShot(kill_them_all[ran_no]  , generic_vol );
	}
	public void play_kill_them_all()
	{	if(GameManager1.sound_volume<=0f) return;
		int	ran_no	= Random.Range(0 , kill_them_all.Length);
		audio_player.PlayOneShot(kill_them_all[ran_no] , generic_vol );
	}
	public void play_shoot_for_head()
	{
		generic_player(shoot_for_head);
	}
	public void play_try_again()
	{
		generic_player(try_again);
	}
	public void try_some_othertime()
	{
		
		generic_player(try_some_time);
	}
	public void barrel_shot_sound()
	{	if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(barrel_blast , (1f));
	}
	public void play_scream_sound()
	{

		// The log line runs before the volume check, so it prints even when sound is off.
		print("got call");
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(scream_sound , (1f));
	}
	public void play_mission_ok_sound()
	{	if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(mission_ok_sound , (1f));
	}
	
	public void play_zoom_pressed_sound()
	{	if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(zoom_sound , (1f));
	}
	public void play_fire_sound()
	{
		if(GameManager1.sound_volume<=0f) return;
		 audio_player.PlayOneShot(fire_sound , (1f));
	}
}
