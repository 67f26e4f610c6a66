using UnityEngine;

// An eyelid part: real_name and reduced are set by the scene.
public class object_info_sagittal : object_info {
}
