/*
 * Holds a shared static alpha multiplier of 1; Start and Update are empty.
 */
using UnityEngine;

public class Alpha_multiplier : MonoBehaviour {

    public static float alph_multi = 1.0f;

    float alpha_multi_target;
    public int menu_zoom_level;

    void Start () {
		
	}
	
	
	void Update ()
    {
        
    }
}
