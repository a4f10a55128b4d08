/*
 * Turns each CoinAddedToTrackEvent into ripple effects at the event's position, taken from the
 * pool manager. It listens from Awake until OnDestroy.
 */
using UnityEngine;

public class ExtraEffectsManager : MonoBehaviour {
    [SerializeField]
    private ExtraEffectsPoolManager poolManager;
	
	private void Awake() {
		EventsManager.AddListener<CoinAddedToTrackEvent>(CoinAddedToTrack);
	}
	
	private void OnDestroy() {
		EventsManager.RemoveListener<CoinAddedToTrackEvent>(CoinAddedToTrack);
	}

	private void CoinAddedToTrack(CoinAddedToTrackEvent evt) {
		// Snare and pad pulse coins play their own ripple plus a normal one. Normal, final and
		// firework coins play only their own, and any other type plays nothing.
		switch (evt.coinType) {
			case CoinAddedToTrackEvent.COIN_TYPE.SNARE:
				poolManager.GetRipples(evt.coinType, evt.pos);                
				poolManager.GetRipples(CoinAddedToTrackEvent.COIN_TYPE.NORMAL, evt.pos);                
				break;
			case CoinAddedToTrackEvent.COIN_TYPE.PAD_PULSE:
				poolManager.GetRipples(evt.coinType, evt.pos);                
				poolManager.GetRipples(CoinAddedToTrackEvent.COIN_TYPE.NORMAL, evt.pos);                
				break;
			case CoinAddedToTrackEvent.COIN_TYPE.NORMAL:
			case CoinAddedToTrackEvent.COIN_TYPE.FINAL:
			case CoinAddedToTrackEvent.COIN_TYPE.FIREWORK:
				poolManager.GetRipples(evt.coinType, evt.pos);                
				break;
		}
	}
}
