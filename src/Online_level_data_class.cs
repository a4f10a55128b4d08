/*
 * Serializable record of one online level's progress that JsonUtility can convert. The constructor
 * sets the id, both completion flags and both best scores, leaving tapsSolution and timeSolution
 * false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


[System.Serializable] public class Online_level_data_class {

	public string id;
	public bool taps_complete;
	public bool time_complete;
	public int taps_best_score;
	public float time_best_score;
	public bool tapsSolution;
	public bool timeSolution;


	public Online_level_data_class (string new_id, bool this_taps, bool this_time, int best_taps, float best_time) {

		id = new_id;
		taps_complete = this_taps;
		time_complete = this_time;
		taps_best_score = best_taps;
		time_best_score = best_time;

	}


}
