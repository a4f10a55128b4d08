using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Online_level_data_list : MonoBehaviour {

	// Var that holds the id name that we are messing with right now
	private string id_name;

	void Start () {
		

		//*TEST * ONE OFF LIST ADD
		List<Online_level_data_class> test_list = new List <Online_level_data_class>();//CREATE NEW LIST
		test_list.Add(new Online_level_data_class("test_id_0", true, false, 5, 10f));
		test_list.Add(new Online_level_data_class("test_id_1", false, true, 8, 6f));
		test_list.Add(new Online_level_data_class("test_id_2", true, true, 3, 4f));



		//* TEST * LIST ADD
		List<string> test2_list = new List<string>();

		test2_list.Add(test_list[0].id);

		test2_list.Add(test_list[1].id);

		test2_list.Add(test_list[2].id);


		//* TEST * LIST TEST
		print("LIST DATA " + test_list[0].id);



		//* TEST * LIST EXPORT
		string jsonString0 = JsonUtility.ToJson(test_list[0]);

		string jsonString1 = JsonUtility.ToJson(test_list[1]);


		Debug.Log("JSON DETAILS 0 =" + jsonString0);

		Debug.Log("JSON DETAILS 1 =" + jsonString1);


		string[] string_array = test2_list.ToArray(); // convert the list back into an array

		// Only the ids are stored; the other fields have to be looked up again by matching an id's
		// position.
		PlayerPrefsX.SetStringArray ("online_played", string_array);



		//---- ARRAY TEST ---
		Debug.Log("JSON ALL 0 =" + test2_list[0]);


		string find_me = test2_list [1];

		Debug.Log("INDEX = " + test2_list.IndexOf (find_me));


		// Relies on test2_list and test_list sharing the same order, so one index addresses both.
		Debug.Log("JSON ALL 0.taps =" + test_list[test2_list.IndexOf (find_me)].taps_complete);


	}




}
