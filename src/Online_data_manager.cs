using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;






public class Online_data_manager : MonoBehaviour {


	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		

	}



}
