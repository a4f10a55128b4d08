/*
 * Draws an expanding ring as a LineRenderer circle: the radius grows at a speed that eases off
 * while the width shrinks. The ring ends when the width drops below a threshold. Awake stores the
 * starting radius, speed and width so ResetRipples can restore them. A pool sets a finished
 * callback and data with SetRipplesFinishedFunction, then Activate lays out the points. A finished
 * pooled ring resets, deactivates and calls back with its data, while a ring with not_pooled set
 * destroys itself.
 */
using UnityEngine;

public class create_ripples : MonoBehaviour {
	// connected to the wind prefab given to level script
	LineRenderer line1;
	public object effectType;
	
	[SerializeField]
	private int max_trails = 25;
	[SerializeField]
	private float rotation_offset = 16f;
	/// <summary>
	/// Only the first max_trails entries are used, so max_trails must stay at or below 100.
	/// </summary>
	float [] trails_x = new float[100];
	float [] trails_y = new float[200];

	[SerializeField]
	private float initial_line_width = 1.5f;
	[SerializeField]
	private float ripple_radius       = 0.2f;
	[SerializeField]
	private float ripple_radius_acc   = 0.2f;
	[SerializeField]
	private float decelerationThreshold = 0.015f;          // less than this value means the wind stops speeding up
	[SerializeField]
	private float decellerationRate = 0.005f;
	[SerializeField]
	private float lineWidthReductionRate = 0.079f;
	[SerializeField]
	private float destroyThreshold = 0.02f;

	[SerializeField]
	private bool parentToLevel = true;
	
	public bool not_pooled = false;
	
	private float initialRippleRadius;
	private float initialRippleRadiusAcc;
	private float initialLineWidth;
	
	private System.Action<create_ripples, object> onRipplesFinished;
	
	void Awake()
    {
		initialRippleRadius = ripple_radius;
		initialRippleRadiusAcc = ripple_radius_acc;
		initialLineWidth = initial_line_width;
		
		line1 = transform.GetComponent<LineRenderer>();
		line1.positionCount = max_trails;
		
		EventsManager.AddListener<ResetEvent>(On_reset);
	}

    private void OnDestroy() {
	    EventsManager.RemoveListener<ResetEvent>(On_reset);
    }

    private void On_reset(ResetEvent whatevs) {
		ResetRipples();
    }

    public void Activate() {
		if (parentToLevel) {
			transform.SetParent(SceneSingleton<LevelSchematicManager>.Instance.transform, true);
		}
		
		for (int i = 0; i < max_trails; i++) {
			// Points sit rotation_offset degrees apart. 25 points at 16 degrees span 0 to 384
			// degrees, so the ring closes on itself.
			trails_x[i] = (Mathf.Cos(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
			trails_y[i] = (Mathf.Sin(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
			line1.SetPosition(i, new Vector3(trails_x[i], trails_y[i], -0.1f));
		}
    }

    public void SetRipplesFinishedFunction(System.Action<create_ripples, object> ripplesFunction, object effectData) {
	    effectType = effectData;
	    onRipplesFinished = ripplesFunction;
    }

    // Update is called once per frame
    void Update()
    {
        // Ripple speed and size
        ripple_radius += (ripple_radius_acc * (Time.deltaTime * 60));
		// Deacceleratin: activates the ripple to slow down after reaching a certain speed threshold
 		initial_line_width -= (lineWidthReductionRate * (Time.deltaTime * 60));
		
		// The speed drops by a fixed step each frame, not scaled by frame time. From 0.2 it
		// reaches 0.015 after about 37 frames.
		if (ripple_radius_acc > decelerationThreshold) {
			ripple_radius_acc -= decellerationRate;
		}
        
		// actually render the ripple
		for (int i = 0; i < max_trails; i++) {
			trails_x[i] = (Mathf.Cos(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
			trails_y[i] = (Mathf.Sin(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
			line1.SetPosition(i, new Vector3(trails_x[i], trails_y[i], -0.1f));
		}
		
		// check for destroy
		if (initial_line_width < destroyThreshold) {
			// At 60 fps the width falls 0.079 per frame, so 1.5 drops below 0.02 after 19 frames.
			// A pooled ring resets first, which deactivates it, so the pool receives it inactive
			// and at its starting size.
			if (!not_pooled) {
				ResetRipples();
				onRipplesFinished?.Invoke(this, effectType);
			}

			if (not_pooled) {
				Destroy(gameObject);
			}
		}
		
		// On the finishing frame a pooled ring has already been reset, so these set the widths
		// back to the starting width.
		line1.startWidth = initial_line_width;
        line1.endWidth = initial_line_width;
    }
    
    public void ResetRipples() {
	    ripple_radius = initialRippleRadius;
	    ripple_radius_acc = initialRippleRadiusAcc;
	    initial_line_width = initialLineWidth;

	    for (int i = 0; i < max_trails; i++) {
		    trails_x[i] = (Mathf.Cos(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
		    trails_y[i] = (Mathf.Sin(rotation_offset * i * Mathf.Deg2Rad)) * ripple_radius;
		    line1.SetPosition(i, new Vector3(trails_x[i], trails_y[i], -0.1f));
	    }
	    
	    // Deactivating stops Update, so the ring stays still until a pool starts it again.
	    gameObject.SetActive(false);
    }
}
