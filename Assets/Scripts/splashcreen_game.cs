/*
 * Fades a splash image in, holds it, fades it out and then loads the named scene asynchronously. A
 * step counter in Update moves it through these stages.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class splashcreen_game : MonoBehaviour {
    public Image image;
    public string level_name;
    float timer;
    int step;

	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.AutoRotation;
        timer = 0;
        step = 0;
	}
	
	// Update is called once per frame
	void Update () {
        Color c;
        if (step == 0)
        {
            c = image.color;
            // The fade-in adds 1.5 alpha per second, so starting from alpha 0 it takes about 0.67
            // s. The fade-out removes 0.75 per second and takes about 1.33 s.
            c.a = c.a+Time.deltaTime * 1.5f;
            image.color = c;
            if (c.a >= 1.0f)
            {
                c.a = 1;
                image.color = c;
                step = 1;
            }
        }
        if (step == 1)
        {
            timer += Time.deltaTime;
            if (timer >= 2.5)
            {
                step = 2;
            }
        }
        if (step == 2)
        {
            c = image.color;
            c.a = c.a-Time.deltaTime * 0.75f;
            image.color = c;
            if (image.color.a <= 0.0f)
            {
                c.a = 0;
                image.color = c;
                // Step -1 matches no branch, so the scene load is requested only once.
                step = -1;
                SceneManager.LoadSceneAsync(level_name);
            }
        }
	}
}
