/*
 * Startup script that records app-wide settings in PlayerPrefs and then loads the next scene.
 * Start runs once and does everything in order: it picks the language from the system language,
 * sets help and sound to On or Off, writes or reads the 3DI key depending on mode, and derives the
 * platform name and developer store link from platform. It then stores the version, resets the
 * menu level to 0 and loads next_level_name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class configuration : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; mode decides whether the 3DI key is written or only read back.
    /// </summary>
    public mode_options mode;
    public platform_options platform;
    public string next_level_name;
    public string version;
   
    string language;
     
	void Start () {
		
        //////////////////////
        ///Select Language
        //////////////////////
        language ="English" ;
        // Any system language other than Spanish gives English, and the value is rewritten on
        // every launch.
        if (Application.systemLanguage==SystemLanguage.Spanish){
            language = "Spanish";
        }
        PlayerPrefs.SetString("APP_Language",  language);
        //////////
        //End SL
        //////////

        /////////////////////
        //Init. Help preference
        /////////////////////
         
        string help = PlayerPrefs.GetString("APP_Help");
        // Only an exact "Off" is kept; a missing key, which reads as empty, or any other text
        // becomes "On", so help starts On.
        if (help == "Off") { PlayerPrefs.SetString("APP_Help", "Off"); } else { PlayerPrefs.SetString("APP_Help", "On"); }
        /////////
        //End IHP
        /////////

        /////////////////////
        //Init. Sound preference
        /////////////////////
        string sound = PlayerPrefs.GetString("APP_Sound");
        // Same rule as help: sound is On unless "Off" was stored.
        if (sound == "Off") { PlayerPrefs.SetString("APP_Sound", "Off"); } else { PlayerPrefs.SetString("APP_Sound", "On"); }
        /////////
        //End ISP
        /////////


        /////////////////////
        //Init. Mode for 3DI only
        /////////////////////
        int mkey=-1;
        if (mode == global::mode_options.y2020)
        {
            mkey = 4153; 
            PlayerPrefs.SetInt("3DI", mkey );

        } else
        {
            // GetInt returns 0 when the key was never set.
            mkey = PlayerPrefs.GetInt("3DI");
        }

        /////////
        //End IMP
        /////////

        /////////////////////
        //Init. Select Platform: App store(IOS) or Google-Play(Android) 
        /////////////////////
        string platf="";
        // If no check matches, platf stays empty and no DeveloperStore entry is written.
        if (platform==platform_options.Android) {      
            platf="Android";
        }
        if (platform== platform_options.IOs) {
            platf="IOs";
        }
        if (platform== platform_options.PC) {
            platf="PC";
        }
            PlayerPrefs.SetString("APP_Platform",  platf);

        //Init. Store addres for Developer
        if (platf=="IOs"){
            PlayerPrefs.SetString("DeveloperStore", "itms-apps://itunes.apple.com/artist/id000000000");
        }
        if (platf=="Android") {
            PlayerPrefs.SetString("DeveloperStore", "market://search?q=pub:Example Surgical Training Centre");
		}
        if (platf=="PC"){
            PlayerPrefs.SetString("DeveloperStore","https://itunes.apple.com/artist/id000000000");
		}
		//End Init.
        /////////
        //End 
        /////////

        /////////////////////
        //Init. Version: To fix information about current software
        /////////////////////
        PlayerPrefs.SetString("APP_Version", version);
        /////////
        //End
        /////////

        /////////////////////
        //Init. Level of games
        /////////////////////

        PlayerPrefs.SetInt("APP_Menu_Level", 0);
        /////////
        //End 
        /////////

        //Load Menu
        SceneManager.LoadScene(next_level_name);
	}
	
	 /// <summary>
	 /// Empty; all work happens once in Start.
	 /// </summary>
	 void Update () {
	}
}
