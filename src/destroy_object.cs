/*
 * Lets a spawned menu object remove itself. setup_object stores its menu layer and paddle number.
 * Each Update then destroys the object if its paddle is the current sub-menu and the global
 * destroy_current_paddle flag is set, or if the target zoom layer is below 3 and differs from its
 * own menu.
 */
using UnityEngine;

public class destroy_object : MonoBehaviour {
  private int this_object_menu;
  private string this_object_type;
  private int this_paddle_number;
  private float alpha_multi_target;
  private int current_index;

	public destroy_object(){

	}
  void Start () {
  }

  public void setup_object(int object_menu, string object_type, int paddle_number){
    this_object_menu = object_menu;
    this_object_type = object_type;
    this_paddle_number = paddle_number;
  }

  void Update () {
    bool destroy_object = true;
    current_index = Rotate_main_menus.sub_menu_index[Create_Main_Menu.menu_type];
    if((this_paddle_number == current_index)&(Create_Main_Menu.destroy_current_paddle == destroy_object)){
      print("DEAD MOFO");
      Destroy(gameObject);
      // Once the flag is cleared, objects that update later in the frame with the same paddle
      // number no longer match.
      Create_Main_Menu.destroy_current_paddle = false;
    }
    if(!(this_object_menu == Create_Main_Menu.target_menu_zoom_layer)&(Create_Main_Menu.target_menu_zoom_layer < 3)){
      Destroy(gameObject);
    }
  }
}
