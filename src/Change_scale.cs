/*
 * Pops an object in. Start enlarges it uniformly to 1.3 times its x scale, and each frame removes
 * a third of the excess. For a base of 1 the scale runs 1.3, 1.2, 1.133, and so on, closing toward
 * 1.
 */
using UnityEngine;

public class Change_scale : MonoBehaviour
{
    float this_scale;
    float new_scale;
    float start_scale_multiplier;

    // Use this for initialization
    void Start()
    {
        this_scale = transform.localScale.x;

        start_scale_multiplier = 1.3f;

        new_scale = this_scale * start_scale_multiplier;

        transform.transform.localScale = new Vector3(new_scale, new_scale, new_scale);
    }

    // Update is called once per frame
    void Update()
    {
        if (new_scale > this_scale)
        {
            new_scale -= (new_scale - this_scale) /3 ;

            transform.transform.localScale = new Vector3(new_scale, new_scale, new_scale);
        }
    }
}
