/*
 * Loads a scene asynchronously behind a loading panel, showing a fill bar, a percentage and an
 * animated "LOADING" caption that turns into a completion message. The scene is held back from
 * activating until the load reaches its 0.9 plateau and a short hold has passed. The loaded flag,
 * reset on each enable, ends both the load loop and the dot animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading_text : MonoBehaviour {
    public Text loading_string;
    public GameObject[] objs;
    // Use this for initialization
    void Start () {
        
		
	}
    public Text percentage_loaded;
    int changer = 0;
    int looper = 0;
    bool loaded = false;
    private bool next_pressed = false;
    private int counter = 0;
    void OnEnable()
    {
        loaded = false;
        if(objs.Length > 0)
        {
            foreach(GameObject i in objs)
            {
                if(i!=null)
                {
                    i.SetActive(false);
                }
            }
        }
    }
    public Image loading_bar;
    void Update()
    {
        // Every 8 frames the caption moves one step through its three dot patterns, so its pace
        // depends on the frame rate.
        looper++;
        if(looper >= 8)
        {
            looper = 0;
            changer++;
            assign_string();
        }
    }
    public void start_loading(string scene_name)
    {
        StartCoroutine(AsynchronousLoad(scene_name));   
    }
    public void start_loading_loaded()
    {
        string currentScene = SceneManager.GetActiveScene().name;
        StartCoroutine(AsynchronousLoad(currentScene));
    }
    IEnumerator AsynchronousLoad(string scene)
    {
        //Begin to load the Scene you specify
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        //Don't let the Scene activate until you allow it to
        ao.allowSceneActivation = false;
        //When the load is still in progress, output the Text and progress bar
        while (!ao.isDone && !loaded)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            // The bar uses the raw progress, while the percentage uses it rescaled from [0, 0.9];
            // for example, raw 0.45 shows a bar at 0.45 and "50%".
            loading_bar.fillAmount = ao.progress;
           
            int percentage = (int) (progress*100);
           
            // While activation is held back, progress stops at 0.9 and isDone stays false, so the
            // loop ends in this branch: it shows 99% for 15 frames, then sets loaded and lets the
            // scene activate.
            if (ao.progress == 0.9f)
            {
                if(counter >= 15)
                {
                    loaded = true;
                    percentage_loaded.text = "Done";
                    loading_bar.fillAmount = 1.0f;
                    ao.allowSceneActivation = true;
                }
                else
                {
                    loading_bar.fillAmount = 0.98f;
                    counter++;
                    percentage_loaded.text = "99%"  ;

                }
             
               
            }
            else
            {
                percentage_loaded.text = percentage.ToString() + "%";
            }

                yield return null;
        }
    }
    public void onlick_next_pressed()
    {
        if (loaded)
        {
            next_pressed = true;
        }
    }

    public void assign_string()
    {
        if(!loaded)
        {if(changer %3 == 0)
        {

            loading_string.text = "LOADING ...";
        }
        else if(changer % 3 == 1)
        {
            loading_string.text = "LOADING .";
        }
        else
        {
            loading_string.text = "LOADING ..";
        }
    }
        else
        {
            loading_string.text = "Wait! Loading Completed";
        }
      
    }
}
