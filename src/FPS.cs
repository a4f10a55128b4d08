/*
 * Shows a smoothed frame rate, refreshed every updateCutoff seconds, in large red text below 50.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FPS : MonoBehaviour
{
    private Text textField;
    private float fps;
    private float timer;
    [SerializeField] private float updateCutoff = 1f;

    private void Awake()
    {
        textField = GetComponent<Text>();
    }

    private void LateUpdate()
    {

        // At 60 fps, dt ≈ 0.0167 gives s ≈ 0.032, so fps moves about 3% toward each new reading.
        float s = Time.deltaTime / (0.5f + Time.deltaTime);
        float newFPS = 1f / Time.deltaTime;
        if (s <= 0.001)
        {
            s = 0.01f;
        }

        // A zero deltaTime makes newFPS infinite; it is replaced with 55.
        if (newFPS > 100000f)
        {
            newFPS = 55;
        }

        fps = Mathf.Lerp(fps, newFPS, s);
        timer += Time.deltaTime;
        if (timer > updateCutoff)
        {
            textField.text = fps.ToString("00.00");
            timer = 0f;
        }

        if (fps < 50)
        {
            textField.color = Color.red;
            textField.fontSize = 30;
        }
        else
        {
            textField.color = Color.white;
            textField.fontSize = 16;
        }
    }
}
