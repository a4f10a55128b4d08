/*
 * Shows this object's sprite in a given colour for one second; each call restarts the timer, so
 * the sprite stays up one second after the latest call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmptySpace : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    IEnumerator existingRoutine;

    private void Awake()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.enabled = false;
    }

    public void OnShowCell(Color color)
    {
        spriteRenderer.enabled = true;
        spriteRenderer.color = color;
        // Stopping the running timer keeps an older call from hiding the sprite early.
        if(existingRoutine != null)
        {
            StopCoroutine(existingRoutine);
        }
        existingRoutine = Show();
        StartCoroutine(existingRoutine);
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(1f);
        spriteRenderer.enabled = false;
        existingRoutine = null;
    }
}
