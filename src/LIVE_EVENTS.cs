using UnityEngine;

/// <summary>
/// A live event runs while the remote setting event_active is on. Entering the event code in
/// settings switches live_event_mode_active on, and uploads are then marked as part of the event.
/// </summary>
public class LIVE_EVENTS : SceneSingleton<LIVE_EVENTS>
{
    public static bool live_event_mode_active = false;

    public bool check_if_live_event_active()
    {
        return RemoteVariables.EVENT_ACTIVE;
    }
}
