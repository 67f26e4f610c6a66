/*
 * Plays a clip from the Resources sounds folder at the world origin when the APP_Sound preference
 * is On.
 */
using UnityEngine;

public static class sounds
{
    public static void Play(string id)
    {
        string sonido = PlayerPrefs.GetString("APP_Sound");
        if (sonido == "On")
        {
            AudioClip sound = (AudioClip)Resources.Load("sounds/" + id); 
            AudioSource.PlayClipAtPoint(sound, new Vector3(0f,0f,0f));
        }
    }
}
