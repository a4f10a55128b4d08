/*
 * Holds a static flag marking a level for later deletion. switch_level_to_delete_on_gamesparks
 * flips the flag and returns its new value, and set_delete_level_to_false clears it.
 */
using UnityEngine;

public class cull_levels : SceneSingleton<cull_levels> {
    public static bool delete_this_level_later;

    public cull_levels(){
    }

    public bool switch_level_to_delete_on_gamesparks(){
        if(delete_this_level_later == false){
            delete_this_level_later = true;
            return true;
        } else {
            delete_this_level_later = false;
            return false;
        }
    }

    public void set_delete_level_to_false(){
        delete_this_level_later = false;
    }
}
