/*
 * A coin that collects itself when the level's rotation brings it near the top or bottom, and the
 * physics handler's current cell index is its own index or a neighbour's. SetIndex stores its
 * index, layer and start angle. Each FixedUpdate derives the coin's angle from the level rotation
 * and widens the match window for low layers. On a match it invokes the listeners with its
 * position and index, then destroys itself, unless the level is complete. Any reset event destroys
 * it.
 */
using System;
using UnityEngine;

public class Coin : MonoBehaviour
{
    private float adder, offset;
    public int this_index;
    private float this_layer;
    private float angle_offset;
    
    // These variables used to reference the rotation of the level
    public float this_angle,
        this_start_angle,
        temp_level_angle;
    // new method using bool instead of raycast 
    public bool coin_rotation_in_zone;
    private int
        this_index_left,
        this_index_right;
    private double current_audio_time;

    // index of the coin
    private int index;
    
    public bool coin_index_correct;
    
    private Action<Vector3, int> OnCoinCollected;

    public void AddListener(Action<Vector3, int> function) {
        OnCoinCollected += function;
    }

    public void SetIndex(int index, float start_angle) {
        this.index = index;
        this_index = index;
        // The integer division happens before the floor. Index 70 gives (70-32)/32 = 1, and index
        // 40 gives 0.
        this_layer = (Mathf.FloorToInt((this_index - 32) / 32));
        this_start_angle = start_angle;
    }
    void Start()
    {
        EventsManager.Raise(new OnCoinSpawned());
        EventsManager.AddListener<ResetEvent>(ResetEvent);
        temp_level_angle = LevelSchematicManager.rotation_of_level;
    }
    
    private void OnDestroy() {
        EventsManager.RemoveListener<ResetEvent>(ResetEvent);
    }

    private void ResetEvent(ResetEvent evt) {
        Destroy(gameObject);
    }
    void FixedUpdate()
    {
        // Abs folds a negative remainder back into 0..360. For example, -90 becomes 90.
        this_angle = Mathf.Abs((LevelSchematicManager.rotation_of_level + this_start_angle - 180) % 360); // 360 is full rotation
        // smaller angle (higher block), larger the angle offset is
        angle_offset = 5.0f / Mathf.Max(this_layer, 1f) + 3.5f;
        
        // Matches within angle_offset of 0/360 or of 180. Layer 0 or 1 gives 5/1 + 3.5 = 8.5
        // degrees, and layer 4 gives 4.75.
        if (this_angle > (360 - angle_offset) || this_angle < angle_offset || (this_angle > (180-angle_offset) && this_angle < (180 + angle_offset)))
        {
            this_index_left = this_index - 1;
            this_index_right = this_index + 1;
            // The neighbour checks let a cell index one either side of this coin still count as a
            // hit.
            if ((this_index_left == BaseXPhysicsHandler.cell_coin_index) || (this_index == BaseXPhysicsHandler.cell_coin_index) || (this_index_right == BaseXPhysicsHandler.cell_coin_index))
            {
                // coin should be deleted if the level is complete
                if (!GameManager.level_complete) {
                    OnCoinCollected?.Invoke(transform.position, index);
                    Destroy(this.gameObject);
                }
            }
        }
    }
}
