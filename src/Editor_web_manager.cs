/*
 * Manages the editor canvas grid and a start arrow. Start places a canvas_web copy and a
 * start_arrow copy, tinted with Colours.background_light, under parent_for_web_image.
 * change_canvas_size destroys both and sets the arrow height to 10, 16.5 or 21 for size 0, 1 or 2.
 * It then recreates both objects and gives the first four child Images the matching small, medium
 * or large sprite. Start must run first, because both objects are destroyed before they are
 * recreated. An index outside 0 to 2 keeps the previous arrow height and the prefab's sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;

public class Editor_web_manager : SceneSingleton<Editor_web_manager> {
    [SerializeField] public Sprite canvas_small;
    [SerializeField] public Sprite canvas_medium;
    [SerializeField] public Sprite canvas_large;
    [SerializeField] public GameObject canvas_web;
    private GameObject this_canvas_image;
    [SerializeField] public GameObject start_arrow;
    private GameObject this_start_arrow;
    public Transform parent_for_web_image;
    private int canvas_size_index;
    /// <summary>
    /// Starts at 10, the height for size 0.
    /// </summary>
    private float start_arrow_y = 10f;

    public Editor_web_manager(){
    }

    void Start(){
    // This first copy sits at z -0.001, while copies rebuilt in change_canvas_size sit at -0.1.
    this_canvas_image = Instantiate(canvas_web, new Vector3(0, 0 , -0.001f), Quaternion.Euler (0, 0, 0));
    this_canvas_image.transform.SetParent(parent_for_web_image.transform, false);

    this_start_arrow = Instantiate(start_arrow, new Vector3(0, start_arrow_y , -0.1f), Quaternion.Euler (0, 0, 0));
    this_start_arrow.transform.SetParent(parent_for_web_image.transform, false);
    // The tint is reapplied on every creation because each new copy starts with the prefab's
    // colour.
    this_start_arrow.GetComponent<SpriteRenderer>().color = Colours.background_light;

    }

    public void change_canvas_size(int size_index){
      // Both destroys take effect at the end of the frame, so the old copies coexist with the new
      // ones until then.
      Destroy(this_canvas_image.gameObject);
      Destroy(this_start_arrow.gameObject);
      canvas_size_index = size_index;
      if(canvas_size_index == 0){
        start_arrow_y = 10f;
      }
      if(canvas_size_index == 1){
        start_arrow_y = 16.5f;
      }
      if(canvas_size_index == 2){
        start_arrow_y = 21f;
      }
      this_canvas_image = Instantiate(canvas_web, new Vector3(0, 0 , -0.1f), Quaternion.Euler (0, 0, 0));
      this_canvas_image.transform.SetParent(parent_for_web_image.transform, false);

      this_start_arrow = Instantiate(start_arrow, new Vector3(0, start_arrow_y , -0.1f), Quaternion.Euler (0, 0, 0));
      this_start_arrow.transform.SetParent(parent_for_web_image.transform, false);
      this_start_arrow.GetComponent<SpriteRenderer>().color = Colours.background_light;
        // At least four children with an Image are required, as in the first sprite branch below.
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
