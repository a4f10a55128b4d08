// Stand-in for TouchScript (TouchScript, TouchScript.Layers, TouchScript.Gestures): gestures that raise their events when
// the start delivers a tap or a one-finger drag through UnityEngine.Engine, while the gesture is active and enabled.
using System;
using UnityEngine;

namespace TouchScript
{
    public class TouchPoint { }
}

namespace TouchScript.Layers
{
    public class TouchLayer : MonoBehaviour { }
}

namespace TouchScript.Gestures
{
    public class Gesture : MonoBehaviour
    {
        /// <summary>Screen position of the touch the gesture last heard.</summary>
        public Vector2 ScreenPosition { get; protected set; }
    }

    public class TapGesture : Gesture
    {
        public event EventHandler<EventArgs> Tapped;

        void OnEnable() { Engine.Tapped += OnTap; }

        void OnDisable() { Engine.Tapped -= OnTap; }

        void OnTap(Vector2 screenPos)
        {
            ScreenPosition = screenPos;
            if (Tapped != null) Tapped(this, EventArgs.Empty);
        }
    }

    public class TransformGestureBase : Gesture
    {
        public event EventHandler<EventArgs> TransformStarted, Transformed, TransformCompleted;

        /// <summary>Movement in screen pixels since the last Transformed.</summary>
        public Vector3 DeltaPosition { get; private set; }

        /// <summary>1: a one-finger drag never scales.</summary>
        public float DeltaScale { get { return 1f; } }

        /// <summary>phase 0 starts the transform, 1 moves it, 2 ends it; a move by a non-zero delta raises Transformed.</summary>
        protected void OnDrag(Vector2 from, Vector2 delta, int phase)
        {
            ScreenPosition = from + delta;
            DeltaPosition = delta;
            if (phase == 0) Raise(TransformStarted);
            if (delta != Vector2.zero) Raise(Transformed);
            if (phase == 2) Raise(TransformCompleted);
        }

        void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class ScreenTransformGesture : TransformGestureBase
    {
        void OnEnable() { Engine.Dragged += OnDrag; }

        void OnDisable() { Engine.Dragged -= OnDrag; }
    }
}
