/*
 * A component whose Start and remote-settings handler have empty bodies.
 */
using UnityEngine;

public class REMOTE_SETTINGS_unity : MonoBehaviour
{
	private void Start()
	{
	}

	private void HandleRemoteSettingsUpdate()
	{
	}
}
