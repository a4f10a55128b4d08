/*
 * Hooks this object's Button so that a click runs the inherited setup_submenu and logs menu_type.
 */
using UnityEngine;
using UnityEngine.UI;

	
public class On_click: Create_Main_Menu {

	void Start () {
		
		Button classtButton = GetComponent<Button>();
		classtButton.onClick.AddListener(TaskOnClick);
	
	}

	public void TaskOnClick () {
		setup_submenu ();
		print ("sweet! " + menu_type);
	}




}
