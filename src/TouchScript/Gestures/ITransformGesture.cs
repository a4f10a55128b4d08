using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	/// <summary>
	/// Interface for gestures that can produce transformation data: translation, rotation and scaling.
	/// </summary>
	public interface ITransformGesture
	{
		/// <summary>
		/// Occurs when transform is started.
		/// </summary>
		event EventHandler<EventArgs> TransformStarted;

		/// <summary>
		/// Occurs when transform is performed.
		/// </summary>
		event EventHandler<EventArgs> Transformed;

		/// <summary>
		/// Occurs when transform is completed.
		/// </summary>
		event EventHandler<EventArgs> TransformCompleted;

		/// <summary>
		/// Applies the transformation to a transform.
		/// </summary>
		/// <param name="target">The target transform.</param>
		void ApplyTransform(Transform target);
	}
}
