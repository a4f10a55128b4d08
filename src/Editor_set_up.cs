/*
 * Shows the editor's canvas grid. Start instantiates the canvas_web prefab under
 * parent_for_web_image. change_canvas_size replaces that copy with a fresh one and gives its first
 * four child Images the small, medium or large sprite for index 0, 1 or 2. Start must run first
 * because the current copy is destroyed before the new one is made. Any other index leaves the
 * prefab's own sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class Editor_set_up : SceneSingleton<Editor_set_up> {
    [SerializeField] public GameObject canvas_web;
    [SerializeField] public Sprite canvas_small;
    [SerializeField] public Sprite canvas_medium;
    [SerializeField] public Sprite canvas_large;
    private GameObject this_canvas_image;
    public Transform parent_for_web_image;
    private int canvas_size_index;

    public Editor_set_up(){
    }

    void Start(){
    this_canvas_image = Instantiate(canvas_web, new Vector3(0, 0 , 0), Quaternion.Euler (0, 0, 0));
    // With worldPositionStays false, the zero position becomes a local position under the parent.
    this_canvas_image.transform.SetParent(parent_for_web_image.transform, false);
    }

    public void change_canvas_size(int size_index){
      // Destroy takes effect at the end of the frame, so the old and new copies briefly coexist
      // under the parent.
      Destroy(this_canvas_image.gameObject);
      canvas_size_index = size_index;
      this_canvas_image = Instantiate(canvas_web, new Vector3(0, 0 , 0), Quaternion.Euler (0, 0, 0));
      this_canvas_image.transform.SetParent(parent_for_web_image.transform, false);
        // The prefab needs at least four children that each carry an Image, or GetChild throws or
        // GetComponent returns null.
        if(canvas_size_index == 0){
          this_canvas_image.transform.GetChild(0).GetComponent<Image>().sprite = canvas_small;
          this_canvas_image.transform.GetChild(1).GetComponent<Image>().sprite = canvas_small;
          this_canvas_image.transform.GetChild(2).GetComponent<Image>().sprite = canvas_small;
          this_canvas_image.transform.GetChild(3).GetComponent<Image>().sprite = canvas_small;
        }
        if(canvas_size_index == 1){
          this_canvas_image.transform.GetChild(0).GetComponent<Image>().sprite = canvas_medium;
          this_canvas_image.transform.GetChild(1).GetComponent<Image>().sprite = canvas_medium;
          this_canvas_image.transform.GetChild(2).GetComponent<Image>().sprite = canvas_medium;
          this_canvas_image.transform.GetChild(3).GetComponent<Image>().sprite = canvas_medium;
        }
        if(canvas_size_index == 2){
          this_canvas_image.transform.GetChild(0).GetComponent<Image>().sprite = canvas_large;
          this_canvas_image.transform.GetChild(1).GetComponent<Image>().sprite = canvas_large;
          this_canvas_image.transform.GetChild(2).GetComponent<Image>().sprite = canvas_large;
          this_canvas_image.transform.GetChild(3).GetComponent<Image>().sprite = canvas_large;
        }
    }
}
