/*
 * Drives screen transitions by scaling targetTransform uniformly along curvedMovement.
 * StartTransitionOut scales away from the base scale of 1, then tells the BaseUIScreen it may be
 * removed and flips forward. StartTransitionIn scales back to 1, resets forward to true and raises
 * OnNewScreenActiveEvent. The forward flag chooses the path: going out, forward enlarges and
 * backward shrinks; coming in, forward starts small and backward starts large.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

[ExecuteInEditMode]
public class UniformScaleSetter : MonoBehaviour {
    /// <summary>
    /// Set in Awake from scaleValue's initial 1, so both transitions are measured from scale 1.
    /// </summary>
    float baseScale;
    [SerializeField] Transform targetTransform;
    [SerializeField] private AnimationCurve curvedMovement;
    private CanvasGroup canvasGroup;
    private BaseUIScreen screen;
    private float scaleValue = 1;

    [Header("Transition Out")]
    [SerializeField] private float maxScaleToAdd = 5;
    
    [FormerlySerializedAs("timeForRoutine")] [SerializeField] private float timeForRoutineTransitionOut = 2;

    [Header("Transition In")]
    [SerializeField] private float transitionInStartingScale = 0.1f;
    [SerializeField] private float timeForRoutineTransitionIn = 1;
    public bool forward = true;
    
    private void Awake() {
        baseScale = scaleValue;
        screen = GetComponent<BaseUIScreen>();
    }

    public void SetDirection(bool isForward) {
        forward = isForward;
    }
    
    public void StartTransitionOut() {
        if(forward) 
            StartCoroutine("TransitionOutToNewScreen", 1);
        else
            StartCoroutine("TransitionOutToNewScreen", -1);    
    }

    public void StartTransitionIn() {
        if(forward) 
            StartCoroutine("TransitionInToNewScreen", 1);
        else
            StartCoroutine("TransitionInToNewScreen", -1);   
    }

    private IEnumerator TransitionOutToNewScreen(int direction) {
        float startScale;
        float targetScale;
           
        // With the defaults, forward goes from 1 to 6 and backward shrinks from 1 to 0.1.
        if (direction >= 0) {
            startScale = baseScale;
            targetScale = baseScale + maxScaleToAdd;
        }
        else {
            startScale = baseScale;
            targetScale = transitionInStartingScale;
        }

        yield return StartCoroutine(Transition(startScale, timeForRoutineTransitionOut, targetScale));
        // The screen is told it may be removed only after the scale has reached its target.
        screen.ReadyToRemoveScreen();
        forward = !forward;
    }

    private IEnumerator Transition(float currentScale, float transitionTime, float targetScale) {
        float timePassed = 0;
        scaleValue = baseScale;
        float scaleDifference = targetScale - currentScale;
        
        
        while (timePassed < transitionTime) {
            // The curve value at normalized time t is mapped onto the range from start to target.
            // For example, a curve value of 0.5 on a 1 to 6 transition gives 3.5.
            scaleValue = ( + curvedMovement.Evaluate(timePassed / transitionTime)) * scaleDifference + currentScale;
            targetTransform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
            timePassed += Time.deltaTime;
            yield return null;
        }
        // The loop stops before t reaches 1, so the scale is set exactly to the target here.
        scaleValue = targetScale;
        targetTransform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
    }
    
    private IEnumerator TransitionOut(float currentScale, float transitionTime, float targetScale) {
        float timePassed = 0;
        scaleValue = baseScale;
        float scaleDifference = currentScale - targetScale;
        
        
        while (timePassed < transitionTime) {
            // The curve is read backwards at 1 - t and scaled by the gap from the target. Entering
            // from 0.1 to 1, a curve value of 0.5 gives 1 + 0.5 × (0.1 - 1) = 0.55.
            scaleValue = targetScale + Mathf.Abs(curvedMovement.Evaluate(1-Mathf.Abs(timePassed/ transitionTime))) * scaleDifference;
            targetTransform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
            timePassed += Time.deltaTime;
            yield return null;
        }
        scaleValue = targetScale;
        targetTransform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
    }
    
    private IEnumerator TransitionInToNewScreen(int direction) {
           
        if (direction >= 0) {
            // The forward entry starts at transitionInStartingScale, which mirrors the small end
            // of a backward exit.
            float startScale = transitionInStartingScale;
            float targetScale = 1;
            yield return StartCoroutine(TransitionOut(startScale, timeForRoutineTransitionIn, targetScale));
        }
        else {
            // The backward entry starts at the enlarged size that a forward exit ends on.
            float startScale = baseScale + maxScaleToAdd;
            float targetScale = 1;
            yield return StartCoroutine(TransitionOut(startScale, timeForRoutineTransitionIn, targetScale));
        }
        // Whatever flip the exit made, forward is reset to true so the next exit enlarges.
        forward = true;
        EventsManager.Raise(new OnNewScreenActiveEvent(gameObject.scene.name, transform));
    }
}
