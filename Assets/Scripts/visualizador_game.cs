/*
 * Runs the scene's 3D model viewer. Awake tags the model's parts, gives them click components and
 * builds parallel part lists, plus named systems read from a text resource. Update then polls
 * flags that other components raise (object_clicked, touched, a menu's clicked option, the scroll
 * menu's valid_click) and selects, hides, makes transparent or focuses parts. game_mode holds two
 * states: Full, where the camera is eased back to yaw 0, and Focused, where a clone of the chosen
 * part is shown and the camera is eased to yaw 90. An eyelid view changes the camera's culling
 * layers and works on a second set of parallel lists with sagittal components. Each flag is
 * cleared in the frame that handles it, so a click acts once.
 */
using UnityEngine;
using UnityScript.Lang;


[System.Serializable]
public class visualizador_game : MonoBehaviour
{
	// Variables
	public visualizador_game_options game_mode;
	
	/// <summary>
	/// Camera whose yaw Update eases toward 0 in Full mode and 90 in Focused mode, and whose
	/// culling mask the mode-change methods edit.
	/// </summary>
	public Camera main_camera;
    /// <summary>
    /// Per-part action menu; its active state is both what the user sees and what Update reads as
    /// the sign that a selection is still open.
    /// </summary>
    public GameObject menu_click_m;
	private menu_click menu_click_sc;
	/// <summary>
	/// Shown while nothing is selected, hidden while the action menu or a focused view is up.
	/// </summary>
	public GameObject menu_scroll_m;
	private menu_scroll menu_scroll_sc;
	/// <summary>
	/// Menu toggled by clicks on the focused clone; its options are handled in the Focused stage of
	/// Update.
	/// </summary>
	public GameObject menu_click_focused_m;
	private menu_click_focused menu_click_focused_sc;
	private languages languages_sc;
	public GameObject panel_coming_soon_o;
	private panel_coming_soon panel_coming_soon_sc;
	
	public GameObject user_interaction;
	private visualizador_user_interaction user_interaction_sc;
	private visualizador_user_interaction_limited user_interaction_limited_sc;
	/// <summary>
	/// Focus, Back and Update enable this controller and disable the focused one, or the reverse,
	/// whenever the mode changes.
	/// </summary>
	public visualizador_finger_controller finger_controller_sc;
	public visualizador_finger_controller_focused finger_controller_focused_sc;
	

	// Object variables
	private Array system_names;
	/// <summary>
	/// Parallel to system_names: entry k is an Array of the parts listed under name k in the
	/// systems resource.
	/// </summary>
	private Array system_objects;
	/// <summary>
	/// Index i here and in all_objects_interacts refer to the same part, since one list is built
	/// from the other; Select and the click scan rely on that.
	/// </summary>
	private Array all_objects;
	private Array all_objects_interacts;
	
	/// <summary>
	/// Public flag raised from outside; Update scans the touched flags only while it is set and
	/// clears it afterwards.
	/// </summary>
	public bool object_clicked;
	/// <summary>
	/// -1 means no part index is chosen.
	/// </summary>
	private int pos_clicked;
	public GameObject selected_object;
	private string selected_object_name;
	/// <summary>
	/// True while a part is highlighted and the action menu belongs to it.
	/// </summary>
	private bool is_selected_object;
	
	/// <summary>
	/// Clone made by Focus or Focus_Eyelid; Update destroys it once the camera is back at yaw 0 in
	/// Full mode.
	/// </summary>
	private GameObject focused_object;
	/// <summary>
	/// Parent for the clones, found by path in Awake.
	/// </summary>
	private GameObject main_focused_object;
	private string focused_object_name;
	/// <summary>
	/// True when the clone came from one of the dedicated prefabs; decides whether Update reads
	/// interact_focused or interact on the clone.
	/// </summary>
	private bool focused_isolated_object;
	public panel_info_gui_controller panel_info_sc;
	
	/// <summary>
	/// Prefabs cloned in place of the selected part when its real_name equals one of the fixed
	/// strings in Focus or Focus_Eyelid.
	/// </summary>
	public GameObject iris;
	public GameObject lens;
	public GameObject cornea;
	public GameObject eyelid;
	public GameObject eyelashes;
	public GameObject meibomius_glands;
	public GameObject moll_glands;
	public GameObject zeiss_glands;
	/// <summary>
	/// Root whose direct children fill the eyelid lists in Awake.
	/// </summary>
	public GameObject eyelid_complete;
	
	
	// Eyelid variables
	private bool eyelid_mode;
	/// <summary>
	/// Parallel lists like all_objects and all_objects_interacts, but for the eyelid view and
	/// holding interact_sagittal components.
	/// </summary>
	private Array all_objects_eyelid;
	private Array all_objects_interacts_eyelid;
	
	/// <summary>
	/// Found at /object; its direct children are the parts of the default view.
	/// </summary>
	private GameObject limbo_object;
	
	
	// Sound variables
	public AudioClip audio_click;
	public AudioClip audio_panel;
	public AudioClip info_click;
	
	
	// Visualization mode
	public visualization_mode visualization_mode_sc;
	
	
	// Images
	public Sprite button_reset;
	/// <summary>
	/// Focus puts this sprite on both reset buttons, and Back puts button_reset back.
	/// </summary>
	public Sprite button_back;
	public UnityEngine.UI.Image ui_reset_h;
	public UnityEngine.UI.Image ui_reset_v;
	

	/// <summary>
	/// The part lists must be complete before CreateSystems runs, because it matches the systems
	/// resource against object_info.real_name of each entry in all_objects.
	/// </summary>
	public void Awake()
	{
		// Load all objects
		GameObject object_aux;
		
		// Enable automatic screen rotation
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		// Create list of all objects
		limbo_object = GameObject.Find("/object");
		all_objects_interacts = new Array();
		
		// Get all objects from Limbo and assign an automatic interaction.
		// Use tags to ensure compatibility with Raycast
		foreach(Transform child_aux in limbo_object.transform)
			if(child_aux.name != "iris_anim")
			{
				// Every direct child except iris_anim gets the Object tag and both components; the
				// iris mesh nested under iris_anim is handled separately below.
				child_aux.gameObject.tag = "Object";
				child_aux.gameObject.AddComponent<interact>();
				child_aux.gameObject.AddComponent<object_info>();
				
				// pSphere1 is flagged reduced and loses its MeshCollider, so raycasts can no
				// longer hit it; limbo:polySurface1 is only flagged reduced. The flag later drives
				// the action menu's show_reduced_with_info.
				if(child_aux.gameObject.name == "pSphere1"){
					(child_aux.gameObject.GetComponent("object_info") as object_info).reduced = true;
					Destroy(child_aux.gameObject.GetComponent("MeshCollider"));
				}
				if(child_aux.gameObject.name == "limbo:polySurface1"){
					(child_aux.gameObject.GetComponent("object_info") as object_info).reduced = true;
				}
				
				(child_aux.gameObject.GetComponent("interact") as interact).game = this.gameObject;
				all_objects_interacts.Add(child_aux.gameObject.GetComponent(typeof(interact)) as interact);
			}
		
		// Get Iris and interact from Limbo
		object_aux = GameObject.Find("/object/iris_anim/ojo2:iris1");
		object_aux.tag = "Object";
		object_aux.AddComponent<interact>();
		object_aux.gameObject.AddComponent<object_info>();
		
		(object_aux.GetComponent("interact") as interact).game = this.gameObject;
		all_objects_interacts.Add(object_aux.GetComponent(typeof(interact)) as interact);
		
		
		// Get all objects from every system and create the system structure
		all_objects = new Array();
		// Built from the interact list so both lists share indices.
		foreach(interact interact_aux in all_objects_interacts) all_objects.Add(interact_aux.gameObject);
		
		CreateSystems();
		
		is_selected_object = false;
		
		
		// Get scripts
		menu_scroll_sc = menu_scroll_m.GetComponent(typeof(menu_scroll)) as menu_scroll;
		menu_click_sc = menu_click_m.GetComponent(typeof(menu_click)) as menu_click;
		menu_click_focused_sc = menu_click_focused_m.GetComponent(typeof(menu_click_focused)) as menu_click_focused;
		languages_sc = GetComponent(typeof(languages)) as languages;
		user_interaction_sc = this.user_interaction.GetComponent(typeof(visualizador_user_interaction)) as visualizador_user_interaction;
		user_interaction_limited_sc = this.user_interaction.GetComponent(typeof(visualizador_user_interaction_limited)) as visualizador_user_interaction_limited;
		
		// Locate this object inside the main object
		limbo_object.transform.parent = GameObject.Find("/main_object").transform;
		
		// Get focused object and locate it inside the main object
		main_focused_object = GameObject.Find("/focused_object");
		
		// Set variables
		game_mode = visualizador_game_options.Full;
		// Start in Full mode with nothing selected, focused or clicked.
		focused_object = null;
		focused_isolated_object = false;
		object_clicked = false;
		pos_clicked = -1;
		panel_coming_soon_sc = panel_coming_soon_o.GetComponent(typeof(panel_coming_soon)) as panel_coming_soon;
		
		
		// Init eyelid
		eyelid_mode = false;
		
		// Locate eyelid anim object inside the main object
		eyelid_complete.transform.parent = GameObject.Find("/main_object").transform;
		
		// Create list of all objects
		all_objects_eyelid = new Array();
		all_objects_interacts_eyelid = new Array();
		
		// Get all objects from Eyelid
		foreach(Transform eyelid_object_aux in eyelid_complete.transform)
		{	
			// No components are added to eyelid parts; interact_sagittal is read from what they
			// already carry, and both eyelid lists are filled at the same index.
			all_objects_eyelid.Add(eyelid_object_aux.gameObject);
			all_objects_interacts_eyelid.Add(eyelid_object_aux.gameObject.GetComponent(typeof(interact_sagittal)) as interact_sagittal);
		}
		
		
		// Init Visualization mode
		visualization_mode_sc.v_mode = "Full";
	}

	/// <summary>
	/// Runs each frame in three stages: ease the camera yaw for the current mode, handle Full-mode
	/// input for the default or eyelid view, then handle Focused-mode input. game_mode can change
	/// inside a stage (Focus sets Focused, Back sets Full), so a later stage in the same frame may
	/// already see the new mode.
	/// </summary>
	public void Update(){
		int i;
		
		// Obliged rotation to show the right part of the eye if full mode.
		if(game_mode == visualizador_game_options.Full){
			
			// Turns the yaw down at 200 degrees per second. eulerAngles reads back in 0..360, so a
			// step past 0 wraps: y = 1.5 with deltaTime 0.016 gives -1.7, which reads back as
			// 358.3 and trips the > 180 test below. A yaw that starts above 180 trips it on the
			// first step.
			if(main_camera.transform.rotation.eulerAngles.y > 0){
				float angle_aux;
				Quaternion rotation_aux;
				Vector3 euler_aux;
			
				angle_aux = main_camera.transform.rotation.eulerAngles.y - Time.deltaTime * 200;

				rotation_aux = main_camera.transform.rotation;
				euler_aux = rotation_aux.eulerAngles;
				euler_aux.y = angle_aux;
				rotation_aux.eulerAngles = euler_aux;
				main_camera.transform.rotation = rotation_aux;
					
				if(main_camera.transform.rotation.eulerAngles.y < 0 || main_camera.transform.rotation.eulerAngles.y > 180)
				{
					angle_aux = 0;
					rotation_aux = main_camera.transform.rotation;
					euler_aux = rotation_aux.eulerAngles;
					euler_aux.y = angle_aux;
					rotation_aux.eulerAngles = euler_aux;
					main_camera.transform.rotation = rotation_aux;
					
					// On arrival the scroll menu returns, a stale scroll click is dropped, the
					// focused controller's rotation is reset and control goes to the full-model
					// controller, and the focused clone is destroyed; a clone left by Back is
					// cleaned up here.
					menu_scroll_m.active = true;
					menu_scroll_sc.valid_click = false;
					
					finger_controller_sc.enabled = true;
					finger_controller_focused_sc.ResetRotation();
					finger_controller_focused_sc.enabled = false;
					
					if (focused_object != null){
						Destroy(focused_object);
						focused_object = null;
					}
				}
			}
		}
		
		// Obliged rotation to show the back part of the iris if focused mode.
		if(game_mode == visualizador_game_options.Focused){
			// Turns the yaw up at 200 degrees per second, snaps it to exactly 90 once it passes,
			// then hands rotation to the focused controller. Nothing happens if the yaw already
			// reads 90 or more.
			if(main_camera.transform.rotation.eulerAngles.y < 90){
				float angle_aux;
				Quaternion rotation_aux;
				Vector3 euler_aux;
				
				angle_aux = main_camera.transform.rotation.eulerAngles.y + Time.deltaTime * 200;

				rotation_aux = main_camera.transform.rotation;
				euler_aux = rotation_aux.eulerAngles;
				euler_aux.y = angle_aux;
				rotation_aux.eulerAngles = euler_aux;
				main_camera.transform.rotation = rotation_aux;
				
				if(main_camera.transform.rotation.eulerAngles.y > 90)
				{
					angle_aux = 90;
					rotation_aux = main_camera.transform.rotation;
					euler_aux = rotation_aux.eulerAngles;
					euler_aux.y = angle_aux;
					rotation_aux.eulerAngles = euler_aux;
					main_camera.transform.rotation = rotation_aux;
					
					finger_controller_sc.enabled = false;
					finger_controller_focused_sc.enabled = true;
				}
			}
		}
		
		
		// Do not use eyelid view on full mode.
		if(game_mode == visualizador_game_options.Full)
		{
			// Keyboard handler
			if(Input.GetKeyUp (KeyCode.Escape))
				QuitScene();
			
			
			// Handle interactions with objects in the scene.
			if(!eyelid_mode)
			{
				// In the default view the full-model controller is switched back on every frame.
				if(!finger_controller_sc.enabled) finger_controller_sc.enabled = true;
				
				// If several parts report touched, all their flags are cleared and the highest
				// index wins.
				if(object_clicked){
					pos_clicked = -1;
					for(i = 0; i < all_objects_interacts.length; i++){
						if((all_objects_interacts[i] as interact).touched){
							pos_clicked = i;
							(all_objects_interacts[i] as interact).touched = false;
						}
					}
					if(pos_clicked > -1) Select(pos_clicked);
					object_clicked = false;
				}
					
				// Options are matched as fixed strings. After any of them the action menu closes
				// and the selection is dropped, so each action works on selected_object as it was
				// when the option was clicked.
				if(menu_click_m.active){
					if(menu_click_sc.clicked){
						
						if(menu_click_sc.clicked_option == "info"){
							PlaySound(info_click);
							Info();
						}
						if(menu_click_sc.clicked_option == "remove"){
							PlaySound(audio_click);
							Remove();
						}
						if(menu_click_sc.clicked_option == "transparent"){
							PlaySound(audio_click);
							Transparent();
						}
						if(menu_click_sc.clicked_option == "focus"){
							PlaySound(audio_click);
							Focus();
						}
						
						menu_click_sc.clicked = false;
						menu_click_m.active = false;
						(selected_object.GetComponent(typeof(interact)) as interact).Reset();
						is_selected_object = false;
						pos_clicked = -1;
					}
				}
				
				// An empty clicked_object or the "[Empty]" entry means a whole system was picked;
				// otherwise a single part is looked up by its real_name.
				if(menu_scroll_sc.valid_click){
					menu_scroll_sc.valid_click = false;
					if( (menu_scroll_sc.clicked_object == "") ||
						(menu_scroll_sc.clicked_object == "[Empty]") )
						ShowSystem(menu_scroll_sc.clicked_system);
					else
						ShowSystemObject(menu_scroll_sc.clicked_system, menu_scroll_sc.clicked_object);
				}
				
				// If the action menu was closed elsewhere while a selection stayed open, the
				// selection is dropped here and the scroll menu shown again.
				if(!menu_click_m.active)
				{
					if(is_selected_object){
						menu_click_sc.clicked = false;
						menu_scroll_m.active = true;
						(selected_object.GetComponent(typeof(interact)) as interact).Reset();
						is_selected_object = false;
						pos_clicked = -1;
					}
				}
					
			}
			
			
			// Handle interactions with objects in the scene (Eyelid mode).
			if(eyelid_mode)
			{
				// Same scan as in the default view, but over the eyelid lists and their
				// interact_sagittal flags.
				if(object_clicked){
					pos_clicked = -1;
					for(i = 0; i < all_objects_interacts_eyelid.length; i++){
						if((all_objects_interacts_eyelid[i] as interact_sagittal).touched){
							pos_clicked = i;
							(all_objects_interacts_eyelid[i] as interact_sagittal).touched = false;
						}
					}
					if(pos_clicked > -1) Select_Eyelid(pos_clicked);
					object_clicked = false;
				}
					
				// Info is shared with the default view and reads object_info_sagittal because
				// eyelid_mode is set.
				if(menu_click_m.active){
					if(menu_click_sc.clicked){
						if(menu_click_sc.clicked_option == "info"){
							PlaySound(info_click);
							Info();
						}
						if(menu_click_sc.clicked_option == "remove"){
							PlaySound(audio_click);
							Remove_Eyelid();
						}
						if(menu_click_sc.clicked_option == "transparent"){
							PlaySound(audio_click);
							Transparent_Eyelid();
						}
						if(menu_click_sc.clicked_option == "focus"){
							PlaySound(audio_click);
							Focus_Eyelid();
						}
						
						menu_click_sc.clicked = false;
						menu_click_m.active = false;
						(selected_object.GetComponent(typeof(interact_sagittal)) as interact_sagittal).Reset();
						is_selected_object = false;
						pos_clicked = -1;
					}
				}
				
				// A system picked here may be 0 again or another one; for another one, ShowSystem
				// leaves eyelid mode.
				if(menu_scroll_sc.valid_click){
					if( (menu_scroll_sc.clicked_object == "") ||
						(menu_scroll_sc.clicked_object == "[Empty]") )
						ShowSystem(menu_scroll_sc.clicked_system);
					else
						ShowSystemObject_Eyelid(menu_scroll_sc.clicked_object);
					menu_scroll_sc.valid_click = false;
				}
				
				if(!menu_click_m.active)
				{
					if(is_selected_object){
						menu_click_sc.clicked = false;
						menu_scroll_m.active = true;
						(selected_object.GetComponent(typeof(interact_sagittal)) as interact_sagittal).Reset();
						is_selected_object = false;
						pos_clicked = -1;
					}
				}
					
			}
		}
		
		// Force to use the proper view on focused mode.
		if(game_mode == visualizador_game_options.Focused){
			// Keeps the focused controller on every frame, matching the state set on arrival at
			// yaw 90.
			if(!finger_controller_focused_sc.enabled) finger_controller_focused_sc.enabled = true;
			
			// Keyboard handler
			if(Input.GetKeyUp (KeyCode.Escape)){
				// Escape leaves Focused mode but does not destroy the clone; the Full-mode stage
				// does that once the camera is back at yaw 0.
				Back();
				menu_click_focused_sc.clicked = false;
				menu_click_focused_m.active = false;
			}
			
			// The panel sound plays on any click in this mode, but the menu is toggled only when
			// the clone itself reports touched. The flag lives on interact_focused for prefab
			// clones and on interact for plain copies.
			if(object_clicked){
				PlaySound(audio_panel);
				
				if(focused_isolated_object)
				{
					if((focused_object.GetComponent(typeof(interact_focused)) as interact_focused).touched)
					{
						(focused_object.GetComponent(typeof(interact_focused)) as interact_focused).touched = false;
						menu_click_focused_sc.object_name = focused_object_name;
						menu_click_focused_m.active = !menu_click_focused_m.active;
					}
				}else{
					if((focused_object.GetComponent(typeof(interact)) as interact).touched)
					{
						(focused_object.GetComponent(typeof(interact)) as interact).touched = false;
						menu_click_focused_sc.object_name = focused_object_name;
						menu_click_focused_m.active = !menu_click_focused_m.active;
					}
				}
				object_clicked = false;
						
			}
			
			// Info here still reads selected_object, which Focus leaves pointing at the original
			// part, not the clone.
			if(menu_click_focused_m.active){
				if(menu_click_focused_sc.clicked){
					if(menu_click_focused_sc.clicked_option == "info"){
						PlaySound(info_click);
						Info();
					}
					if(menu_click_focused_sc.clicked_option == "back"){
						PlaySound(audio_click);
						Back();
					}
					
					menu_click_focused_sc.clicked = false;
					menu_click_focused_m.active = false;
				}
			}
		}
	}

	
	/////////////////////
	// OBJECT ACTIONS //
	///////////////////
	
	public void CreateSystems(){
		
		// Load systems from memory
		Array array = null;
		
		bool first_element;
		TextAsset textasset;
		string contents;
		string[] data;
		int i;
		int j;
		GameObject object_aux;
		string object_aux_name;
		
		system_names = new Array();
		system_objects = new Array();
		
		// Reads the systems resource in blocks. A line of length 1, such as a lone \r left by CRLF
		// endings, ends a block; the first other line of a block is a system name and each line
		// after it is a part real_name. A name that matches no part adds nothing, and a name
		// shared by several parts adds each of them.
		textasset = Resources.Load("systems", typeof(TextAsset)) as TextAsset;
		contents = textasset.text;

		// Example: lines "A\r", "Iris\r", "\r", "B\r" give system_names [A, B] and system_objects
		// [[parts whose real_name is Iris], []]. A line of length 0 is not a separator and is read
		// as a name or part line.
		data = contents.Split("\n"[0]);
		first_element = true;
		for(i=0; i < data.Length; i++){
			if(data[i].Length == 1)
			{	
				if(!first_element) system_objects.Add(array);
				first_element = true;
			}else{
				// Line endings are stripped only after the length test, so a lone \r still counts
				// as a separator while longer lines are cleaned before matching.
				data[i] = data[i].Replace("\n", "");
				data[i] = data[i].Replace("\r", "");
				
				if(first_element){
					system_names.Add(data[i]);
					array = new Array();
					first_element = false;
				}else{
					for(j=0; j < all_objects.length; j++){
						object_aux = all_objects[j] as GameObject;
						object_aux_name = (object_aux.GetComponent(typeof(object_info)) as object_info).real_name;
						if(data[i] == object_aux_name)
							array.Add(object_aux);
					}
				}
			}
			
		}
		
		// Closes the final block when the text does not end with a separator. Consecutive
		// separators add nothing, so the two lists stay the same length.
		if(!first_element) system_objects.Add(array);
	}
		
	/// <summary>
	/// Toggles the selection of the part at index. The same part again deselects it; another part
	/// moves the highlight and refills the action menu; with nothing selected the part becomes the
	/// selection. Parts are compared by GameObject name, so two parts with one name count as the
	/// same.
	/// </summary>
	public void Select(int index){
		string object_aux_name;
		PlaySound(audio_panel);
		
		if(is_selected_object){
			if((all_objects[index] as GameObject).name == selected_object.name){
				// Unselect
				is_selected_object = false;
				menu_scroll_m.active = true;
				menu_click_m.active = false;
				(all_objects_interacts[index] as interact).Reset();
				pos_clicked = -1;
			}else{
				(selected_object.GetComponent(typeof(interact)) as interact).Reset();
				
				// Select other
				(all_objects_interacts[index] as interact).Select();
				selected_object = all_objects[index] as GameObject;
				menu_scroll_m.active = false;
				
				menu_click_sc.no_focus = false;
				
				object_aux_name = (selected_object.GetComponent(typeof(object_info)) as object_info).real_name;
				menu_click_m.active = true;
				// A part with an empty real_name gets the reduced menu; otherwise its name is
				// shown and its reduced flag sets show_reduced_with_info. In the default view
				// no_focus is false.
				if(object_aux_name == "")
					menu_click_sc.show_reduced = true;
				else{
					menu_click_sc.object_name = object_aux_name;
					menu_click_sc.show_reduced_with_info = (selected_object.GetComponent(typeof(object_info)) as object_info).reduced;
				}
			}
		}else{
			// Select for first time
			is_selected_object = true;
			(all_objects_interacts[index] as interact).Select();
			selected_object = all_objects[index] as GameObject;
			menu_scroll_m.active = false;
			
			menu_click_sc.no_focus = false;
			
			object_aux_name = (selected_object.GetComponent(typeof(object_info)) as object_info).real_name;
			menu_click_m.active = true;
			if(object_aux_name == "")
				menu_click_sc.show_reduced = true;
			else{
				menu_click_sc.object_name = object_aux_name;
				menu_click_sc.show_reduced_with_info = (selected_object.GetComponent(typeof(object_info)) as object_info).reduced;
			}
		}
	}
	
	/// <summary>
	/// Hides the selected part and brings back the scroll menu; Update then closes the action menu
	/// and clears the selection.
	/// </summary>
	public void Remove(){
		
		(selected_object.GetComponent(typeof(object_info)) as object_info).Hide();
		menu_scroll_m.active = true;
		
	}
	
	/// <summary>
	/// First clears transparency from every part flagged transparent, then sets it on the selected
	/// part if its flag is not set. How the flag reads after RemoveTransparency is decided in
	/// object_info.
	/// </summary>
	public void Transparent(){
		int i;
		for(i = 0; i < all_objects.length; i++)
		{
			if((all_objects[i] as GameObject).GetComponent<object_info>().transparent)	// Remove
				(all_objects[i] as GameObject).GetComponent<object_info>().RemoveTransparency();
		}
		if(!(selected_object.GetComponent<object_info>().transparent))	// Add
			selected_object.GetComponent<object_info>().SetTransparency();
		menu_scroll_m.active = true;
	}
	
	/// <summary>
	/// Needs selected_object to be set. Centres the camera on x and y while keeping z, swaps
	/// controllers, clones the part under main_focused_object and enters Focused mode; Update then
	/// eases the camera to yaw 90.
	/// </summary>
	public void Focus(){
		// Move camera
		Vector3 camera_aux;
		
		camera_aux = main_camera.transform.position;
		camera_aux.x = 0;
		main_camera.transform.position = camera_aux;
		camera_aux = main_camera.transform.position;
		camera_aux.y = 0;
		main_camera.transform.position = camera_aux;
		
		
		// Use finger focused rotation
		finger_controller_sc.enabled = false;
		finger_controller_focused_sc.enabled = true;
		
		
		// Reset selection of original
		(selected_object.GetComponent(typeof(object_info)) as object_info).RemoveTransparency();
		(selected_object.GetComponent(typeof(interact)) as interact).Reset();
		is_selected_object = false;
		
		focused_isolated_object = false;
		
		// Clone selected object
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Tarsales"){
			focused_object = Instantiate(meibomius_glands, meibomius_glands.transform.position, meibomius_glands.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Ciliares"){
			focused_object = Instantiate(moll_glands, moll_glands.transform.position, moll_glands.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Glánd. Sebáceas Ciliares"){
			focused_object = Instantiate(zeiss_glands, zeiss_glands.transform.position, zeiss_glands.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Pestañas"){
			focused_object = Instantiate(eyelashes, eyelashes.transform.position, eyelashes.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Cristalino"){
			focused_object = Instantiate(lens, lens.transform.position, lens.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Iris"){
			focused_object = Instantiate(iris, iris.transform.position, iris.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info)) as object_info).real_name == "Córnea"){
			focused_object = Instantiate(cornea, cornea.transform.position, cornea.transform.rotation);
			focused_isolated_object = true;
		}
		
		if(focused_isolated_object)
		{
			focused_object.transform.parent = main_focused_object.transform;
			// Only the clone and its direct children move to layer 0; deeper descendants keep
			// their layers.
			focused_object.layer = 0;
			foreach(Transform aux in focused_object.transform) {
				aux.gameObject.layer = 0;
			}
		}else{
			// Any other part is copied as is, centred in the parent and turned 90 degrees about
			// its local y axis.
			focused_object = Instantiate(selected_object, selected_object.transform.position, selected_object.transform.rotation);
			focused_object.transform.parent = main_focused_object.transform;
			focused_object.transform.localPosition = new Vector3(0,0,0);
			
			// Rotation
			float angle_aux;
			Quaternion rotation_aux;
			Vector3 euler_aux;
			angle_aux = focused_object.transform.localRotation.eulerAngles.y + 90;
			rotation_aux = focused_object.transform.localRotation;
			euler_aux = rotation_aux.eulerAngles;
			euler_aux.y = angle_aux;
			rotation_aux.eulerAngles = euler_aux;
			focused_object.transform.localRotation = rotation_aux;
			
			// Size
			float size;
			float factor;
			// Scales the copy so its largest world-space bounds edge becomes 24. A part 6 units at
			// its widest gets factor 4, and multiplying each localScale axis by 4 brings that edge
			// to about 24 when the parent is scaled uniformly.
			size = Mathf.Max(Mathf.Max(focused_object.GetComponent<Renderer>().bounds.size.x, focused_object.GetComponent<Renderer>().bounds.size.y), focused_object.GetComponent<Renderer>().bounds.size.z);
			factor = 24.0F / size;
			focused_object.transform.localScale = new Vector3(focused_object.transform.localScale.x * factor, focused_object.transform.localScale.y * factor, focused_object.transform.localScale.z * factor);
			
			focused_object.layer = 0;
			foreach(Transform aux in focused_object.transform) {
				aux.gameObject.layer = 0;
			}
		}
		
		// Change other variables
		focused_object_name = (selected_object.GetComponent(typeof(object_info)) as object_info).real_name;
		// The focused menu shows focused_object_name. The scroll menu is hidden and its pending
		// click dropped, so it cannot act while a part is focused.
		game_mode = visualizador_game_options.Focused;
		menu_scroll_sc.valid_click = false;
		menu_scroll_m.active = false;
		
		ui_reset_h.sprite = button_back;
		ui_reset_v.sprite = button_back;
	}
		
	/// <summary>
	/// Looks the definition up by the untranslated real_name and translates only the title.
	/// </summary>
	public void Info(){
		// Open panel with data information.
		string qname;
		string definition;
		
		if(eyelid_mode)
			qname = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name;
		else
			qname = (selected_object.GetComponent(typeof(object_info)) as object_info).real_name;
		
		definition = definitions.Definition(qname);
		
		panel_info_sc.OpenDialog (languages_sc.Translate(qname), definition);
	}
	
	
	///////////////////////
	// EYELID FUNCTIONS //
	/////////////////////
	
	public void Select_Eyelid(int index){
		// Same toggle logic as Select, but over the eyelid lists with interact_sagittal and
		// object_info_sagittal, and with no_focus set to true instead of false.
		PlaySound(audio_panel);
		
		if(is_selected_object){
			if((all_objects_eyelid[index] as GameObject).name == selected_object.name){
				// Unselect
				is_selected_object = false;
				menu_scroll_m.active = true;
				menu_click_m.active = false;
				(all_objects_interacts_eyelid[index] as interact_sagittal).Reset();
				pos_clicked = -1;
			}else{
				(selected_object.GetComponent(typeof(interact_sagittal)) as interact_sagittal).Reset();
				
				// Select other
				(all_objects_interacts_eyelid[index] as interact_sagittal).Select();
				selected_object = all_objects_eyelid[index] as GameObject;
				menu_scroll_m.active = false;
				
				// Menu
				string object_aux_name;
				object_aux_name = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name;
				menu_click_m.active = true;
				
				menu_click_sc.no_focus = true;
				
				if(object_aux_name == "")
					menu_click_sc.show_reduced = true;
				else{
					menu_click_sc.object_name = object_aux_name;
					menu_click_sc.show_reduced_with_info = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).reduced;
				}
			}
		}else{
			// Select for first time
			is_selected_object = true;
			(all_objects_interacts_eyelid[index] as interact_sagittal).Select();
			selected_object = all_objects_eyelid[index] as GameObject;
			menu_scroll_m.active = false;
					
			// Menu
			string object_aux_name;
			object_aux_name = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name;
			menu_click_m.active = true;
			menu_click_sc.no_focus = true;
					
			if(object_aux_name == "")
				menu_click_sc.show_reduced = true;
			else{
				menu_click_sc.object_name = object_aux_name;
				menu_click_sc.show_reduced_with_info = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).reduced;
			}
		}
	}
	
	/// <summary>
	/// Hides the selected eyelid part and shows the scroll menu again.
	/// </summary>
	public void Remove_Eyelid(){
		
		(selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).Hide();
		menu_scroll_m.active = true;
		
	}
	
	/// <summary>
	/// Same as Transparent, over the eyelid parts.
	/// </summary>
	public void Transparent_Eyelid(){
		int i;
		for(i = 0; i < all_objects_eyelid.length; i++)
		{
			if((all_objects_eyelid[i] as GameObject).GetComponent<object_info_sagittal>().transparent)	// Remove
				(all_objects_eyelid[i] as GameObject).GetComponent<object_info_sagittal>().RemoveTransparency();
		}
		if(!(selected_object.GetComponent<object_info_sagittal>().transparent))	// Add
			selected_object.GetComponent<object_info_sagittal>().SetTransparency();
		menu_scroll_m.active = true;
	}
	
	/// <summary>
	/// Unlike Focus, this leaves the camera position, the controllers and the reset-button sprites
	/// alone. Setting game_mode makes the Focused stage of Update turn the camera to yaw 90 and
	/// enable the focused controller.
	/// </summary>
	public void Focus_Eyelid(){
		// Reset selection of original
		(selected_object.GetComponent(typeof(interact_sagittal)) as interact_sagittal).Reset();
		is_selected_object = false;
		
		focused_isolated_object = false;
		
		// Clone selected object
		if((selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name == "Región Palpebral"){
			focused_object = Instantiate(eyelid, eyelid.transform.position, eyelid.transform.rotation);
			focused_isolated_object = true;
		}
		if((selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name == "Pestañas"){
			focused_object = Instantiate(eyelashes, eyelashes.transform.position, eyelashes.transform.rotation);
			focused_isolated_object = true;
		}
		
		// Prefab clones here go to layer 10 together with their direct children; plain copies keep
		// the layers of the part they copy.
		if(focused_isolated_object)
		{
			focused_object.transform.parent = main_focused_object.transform;
			focused_object.layer = 10;
			foreach(Transform aux in focused_object.transform) {
				aux.gameObject.layer = 10;
			}
		}else{
			focused_object = Instantiate(selected_object, selected_object.transform.position, selected_object.transform.rotation);
			focused_object.transform.parent = main_focused_object.transform;
			focused_object.transform.localPosition = new Vector3(0,0,0);
			
			// Rotation
			float angle_aux;
			Quaternion rotation_aux;
			Vector3 euler_aux;
			angle_aux = focused_object.transform.localRotation.eulerAngles.y + 90;
			rotation_aux = focused_object.transform.localRotation;
			euler_aux = rotation_aux.eulerAngles;
			euler_aux.y = angle_aux;
			rotation_aux.eulerAngles = euler_aux;
			focused_object.transform.localRotation = rotation_aux;
			
			// Size
			float size;
			float factor;
			size = Mathf.Max(Mathf.Max(focused_object.GetComponent<Renderer>().bounds.size.x, focused_object.GetComponent<Renderer>().bounds.size.y), focused_object.GetComponent<Renderer>().bounds.size.z);
			// Same fit-to-24 scaling as in Focus.
			factor = 24.0F / size;
			focused_object.transform.localScale = new Vector3(focused_object.transform.localScale.x * factor, focused_object.transform.localScale.y * factor, focused_object.transform.localScale.z * factor);
		}
		
		// Change other variables
		focused_object_name = (selected_object.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name;
		game_mode = visualizador_game_options.Focused;
		menu_scroll_m.active = false;
	}
	
	/// <summary>
	/// Linear search for the first eyelid part whose real_name equals system_object. Its index goes
	/// to Select_Eyelid, so picking an already selected part from the list deselects it.
	/// </summary>
	public void ShowSystemObject_Eyelid(string system_object)
	{
		GameObject object_aux;
		bool aux_bool;
		
		int j = 0;
		aux_bool = false;
		while(j < all_objects_eyelid.length && aux_bool == false)
		{
			object_aux = all_objects_eyelid[j] as GameObject;
			if((object_aux.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).real_name == system_object)
				aux_bool = true;
			else
				j++;
		}
		
		Select_Eyelid(j);
	}
	
	
	//////////////////////////
	// COMMON FOR ALL MODES //
	////////////////////////
	public void Back(){
		// Back to full mode
		Vector3 camera_aux;
		
		// Sets the camera's z to a fixed value and y to 0, keeping x, and gives rotation back to
		// the full-model controller. The yaw and the clone are left to Update, which turns the
		// camera back to 0 and destroys the clone on arrival.
		camera_aux = main_camera.transform.position;
		camera_aux.z = -56.087f;
		main_camera.transform.position = camera_aux;
		camera_aux = main_camera.transform.position;
		camera_aux.y = 0;
		main_camera.transform.position = camera_aux;
		
		finger_controller_sc.enabled = true;
		finger_controller_focused_sc.enabled = false;
		
		game_mode = visualizador_game_options.Full;
		
		ui_reset_h.sprite = button_reset;
		ui_reset_v.sprite = button_reset;
	}
	
	/// <summary>
	/// Index 0 always opens the eyelid view, so system_objects[0] is never read here. Other indexes
	/// follow the order of blocks in the systems resource.
	/// </summary>
	public void ShowSystem(int system){
		int i;
		GameObject object_aux;
		bool value_aux;
		
		// Eyelid mode
		if(system == 0)
		{
			ChangeToEyelidMode();
			
			for(i = 0; i < all_objects_eyelid.length; i++)
			{
				object_aux = all_objects_eyelid[i] as GameObject;
				(object_aux.GetComponent(typeof(object_info_sagittal)) as object_info_sagittal).Show();
			}
			
		}else{
			if(eyelid_mode)
				ChangeToDefaultMode();
			
			// Normal mode
			if((system_objects[system] as Array).length == 0){
				value_aux = false;
				i = 0;
				while(i < all_objects.length && value_aux == false)
				{
					object_aux = all_objects[i] as GameObject;
					if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == (system_names[system] as string)) {
						selected_object = object_aux;
						value_aux = true;
					}else{
						i++;
					}
				}
					
				Focus();
	
			}else{
				// Enable every object then show only current ones.
				for(i = 0; i < all_objects.length; i++)
				{
					object_aux = all_objects[i] as GameObject;
					// Member parts are shown and all others hidden. For the three gland parts the
					// extra visualizador component is switched off while the part is shown as a
					// member and on while it is hidden; ResetAll turns all three back on.
					if((object_aux.GetComponent(typeof(object_info)) as object_info).BelongsToSystem(system_names[system] as string)){
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Tarsales") (object_aux.GetComponent(typeof(visualizador_meibomius)) as visualizador_meibomius).enabled = false;
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Ciliares") (object_aux.GetComponent(typeof(visualizador_moll)) as visualizador_moll).enabled = false;
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glánd. Sebáceas Ciliares") (object_aux.GetComponent(typeof(visualizador_zeiss)) as visualizador_zeiss).enabled = false;
						
						(object_aux.GetComponent(typeof(object_info)) as object_info).Show();
					}else{
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Tarsales") (object_aux.GetComponent(typeof(visualizador_meibomius)) as visualizador_meibomius).enabled = true;
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Ciliares") (object_aux.GetComponent(typeof(visualizador_moll)) as visualizador_moll).enabled = true;
						if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glánd. Sebáceas Ciliares") (object_aux.GetComponent(typeof(visualizador_zeiss)) as visualizador_zeiss).enabled = true;
						
						(object_aux.GetComponent(typeof(object_info)) as object_info).Hide();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Finds the first part in all_objects whose real_name equals system_object, whatever system it
	/// belongs to, and passes its index to Select, which toggles the part if it is already
	/// selected.
	/// </summary>
	public void ShowSystemObject(int system, string system_object)
	{
		GameObject object_aux;
		bool aux_bool;
		
		int j = 0;
		aux_bool = false;
		while(j < all_objects.length && aux_bool == false)
		{
			object_aux = all_objects[j] as GameObject;
			if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == system_object)
				aux_bool = true;
			else
				j++;
		}
		
		Select(j);
	}

	/// <summary>
	/// Shows every part without transparency and with its gland components enabled, leaves Focused
	/// mode through Back, puts the menus and the scroll pick back to their start values, leaves
	/// eyelid mode and resets the full-model controller's rotation. The clone is still destroyed
	/// later by Update.
	/// </summary>
	public void ResetAll(){
		// Show everything and reset selection
		int i;
		GameObject object_aux;
		for(i = 0; i < all_objects.length; i++)
		{
			object_aux = all_objects[i] as GameObject;
			
			if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Tarsales") (object_aux.GetComponent(typeof(visualizador_meibomius)) as visualizador_meibomius).enabled = true;
			if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glándulas Ciliares") (object_aux.GetComponent(typeof(visualizador_moll)) as visualizador_moll).enabled = true;
			if((object_aux.GetComponent(typeof(object_info)) as object_info).real_name == "Glánd. Sebáceas Ciliares") (object_aux.GetComponent(typeof(visualizador_zeiss)) as visualizador_zeiss).enabled = true;
			
			(object_aux.GetComponent(typeof(object_info)) as object_info).RemoveTransparency();
			(object_aux.GetComponent(typeof(object_info)) as object_info).Show();
		}
		is_selected_object = false;
		
		if(game_mode == visualizador_game_options.Focused)
			Back();
		
		game_mode = visualizador_game_options.Full;
		
		object_clicked = false;
		pos_clicked = -1;
		menu_click_m.active = false;
		menu_scroll_m.active = true;
		// -1 and an empty string clear the scroll menu's last pick.
		menu_scroll_sc.clicked_system = -1;
		menu_scroll_sc.clicked_object = "";
		
		game_mode = visualizador_game_options.Full;
		
		if(eyelid_mode)
			ChangeToDefaultMode();
		
		finger_controller_sc.ResetAll();
	}
		
	/// <summary>
	/// Clears the Default and Lens bits of the culling mask and sets the Eyelid bit; layer index n
	/// maps to bit 1 &lt;&lt; n, so with n = 8 the bit is 256. While this view lasts, the
	/// full-model controller is reset and limited to a minimum rotation of 7.
	/// </summary>
	public void ChangeToEyelidMode()
	{
		// Show only required objects
		main_camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Default"));
		main_camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Lens"));
		main_camera.cullingMask |= 1 << LayerMask.NameToLayer("Eyelid");
		eyelid_mode = true;
		
		// Reset object rotation
		finger_controller_sc.ResetAll();
		
		// Edit rotation because limit is different
		finger_controller_sc.limit_rotation = true;
		finger_controller_sc.min_rotation = 7;
		
		// Edit visualization mode
		visualization_mode_sc.v_mode = "Eyelid";
	}
	
	/// <summary>
	/// Reverse of ChangeToEyelidMode: Eyelid and Lens bits off, Default on, rotation limit removed
	/// and min_rotation back to 0.
	/// </summary>
	public void ChangeToDefaultMode()
	{
		// Show only default objects
		main_camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Eyelid"));
		main_camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Lens"));
		main_camera.cullingMask |= 1 << LayerMask.NameToLayer("Default");
		eyelid_mode = false;
		
		// Reset object rotation
		finger_controller_sc.ResetAll();
		
		// Reset rotation limit
		finger_controller_sc.limit_rotation = false;
		finger_controller_sc.min_rotation = 0;
		
		// Edit visualization mode
		visualization_mode_sc.v_mode = "Full";
	}
	
	/// <summary>
	/// Plays only when the stored APP_Sound preference is exactly "On"; a missing key reads as an
	/// empty string, so nothing plays. Each call swaps the clip on the single AudioSource, so a new
	/// sound cuts off one still playing.
	/// </summary>
	public void PlaySound(AudioClip sound) {
		string audio_state;
		
		audio_state = PlayerPrefs.GetString("APP_Sound");
		if(audio_state == "On"){
			(GetComponent(typeof(AudioSource)) as AudioSource).clip = sound;
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		}
	}
	
	
	/// <summary>
	/// Leaves this scene for main_ui; Escape in Full mode leads here.
	/// </summary>
	public void QuitScene() {
		Application.LoadLevel ("main_ui");
	}
	
	/// <summary>
	/// Called when the info panel closes. The scroll menu comes back only in Full mode, because
	/// Focused mode keeps it hidden.
	/// </summary>
	public void CloseInfoDialog() {
		// Un-disable menus that are dissable when the info panel is opened
		if(game_mode == visualizador_game_options.Full)
			menu_scroll_m.active = true;
		PlaySound(audio_click);
	}
}
