/*
 * Makes a coin grow with an overshoot. The scale gets a velocity that starts at 0.6 times its size
 * and falls by 0.08 times its size each frame. Once the scale is past 2.2 times its size and the
 * velocity is negative, it eases back by a third of the gap per frame and settles at 2.2 times.
 */
using UnityEngine;

public class coin_bounce : MonoBehaviour
{
    float start_scale;
    float this_scale;
    float new_scale;
    float scale_multiplier;
    float scale_acc;

    // Use this for initialization
    void Start()
    {
        start_scale = transform.localScale.x;

        this_scale = start_scale;
        scale_acc = 0.6f * start_scale;

        new_scale = 2.2f * start_scale;

        transform.transform.localScale = new Vector3(start_scale, start_scale, start_scale);
    }

    // Update is called once per frame
    void Update()
    {
        scale_acc -= 0.08f * start_scale;

        // From a start scale of 1, the scale runs about 1.52 and 1.96. On the third frame both the
        // first and second branches fire, giving 2.68. It then climbs to about 3.32 on the seventh
        // frame.
        if (this_scale < new_scale)
        {
            this_scale += scale_acc;
        }

        if (this_scale > new_scale && scale_acc >= 0)
        {
            this_scale += scale_acc;
        }

        // From the eighth frame the velocity is negative, so only this easing applies. The scale
        // drops toward 2.2 from above and never goes below it.
        if (this_scale > new_scale && scale_acc < 0)
        {
            this_scale += (new_scale - this_scale) / 3;
        }

        transform.transform.localScale = new Vector3(this_scale, this_scale, this_scale);
    }
}
