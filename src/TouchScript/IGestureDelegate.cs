using System.Runtime.CompilerServices;
using TouchScript.Gestures;

namespace TouchScript
{
	/// <summary>
	/// Serves as a default delegate for all gestures, subclasses and implementations needing more control over which gestures can affect touches can use this class.
	/// </summary>
	public interface IGestureDelegate
	{
		/// <summary>
		/// Called before pointers are assigned to a gesture.
		/// Called before <see cref="P:TouchScript.Gestures.Gesture.State"/> changes from <see cref="F:TouchScript.Gestures.Gesture.GestureState.Idle"/>.
		/// </summary>
		/// <param name="gesture">The gesture.</param>
		/// <param name="touch">The touch.</param>
		/// <returns><c>true</c> if gesture can recognize this pointer; <c>false</c> otherwise.</returns>
		bool ShouldReceiveTouch(Gesture gesture, TouchPoint touch);

		/// <summary>
		/// Called before a gesture transitions from TouchScript.Gestures.Gesture.GestureState.Possible to <see cref="F:TouchScript.Gestures.Gesture.GestureState.Began"/>.
		/// </summary>
		/// <param name="gesture">The gesture.</param>
		/// <returns><c>true</c> if gesture should receive pointers; <c>false</c> otherwise.</returns>
		bool ShouldBegin(Gesture gesture);

		/// <summary>
		/// Called before two gestures will recognize simultaneously.
		/// </summary>
		/// <param name="first">The first gesture.</param>
		/// <param name="second">The second gesture.</param>
		/// <returns><c>true</c> if both <paramref name="first"/> and <paramref name="second"/> can recognize simultaneously; <c>false</c> otherwise.</returns>
		bool ShouldRecognizeSimultaneously(Gesture first, Gesture second);
	}
}
