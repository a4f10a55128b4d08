/*
 * Holds the object at a base scale of 3 and stretches it vertically each frame by 1 +
 * |y_scale_for_effects| / 40, so a value of 20 gives a height of 4.5.
 */
using UnityEngine;

public class Player_Scale_Effects : MonoBehaviour
{


    float x_scale, y_scale;
    float z_scale;

    float y_scale_multiplier;


    void Start()
    {
        x_scale = 3.0f;
        y_scale = 3.0f;
        z_scale = 3.0f;

    }


    void Update()
    {
        y_scale_multiplier = 1.0f + Mathf.Abs(DefaultYPhysicsHandler.y_scale_for_effects / 40.0f);

        transform.localScale = new Vector3(x_scale, y_scale_multiplier * y_scale, z_scale);
    }
}
