using UnityEngine;

public class Camera_set_active : MonoBehaviour
{

    public int this_camera_index;
    public Camera this_camera;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // The camera is enabled only when its index matches the shared active_camera, so it is
        // switched every frame.
        if (this_camera_index == Create_Main_Menu.active_camera)
        {
            this_camera.enabled = true;
        }

        else
        {
            this_camera.enabled = false;
        }
    }
}
