/*
 * Extends the GameSparks timer interface with an Update taking a tick count.
 */
using System.Timers;
using GameSparks.Core;

namespace GameSparks.Platforms{
	public interface IControlledTimer : IGameSparksTimer {
		void Update(long ticks);
	}
}
