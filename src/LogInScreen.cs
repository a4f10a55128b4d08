/*
 * Registers a new player through GameSparksManager, using the username typed into the input field
 * and an empty second argument. OnConfirmPressed and OnRetryRequest each subscribe
 * OnRegistrationResponse before sending, and the handler unsubscribes as soon as a response
 * arrives, so each handler call matches one request. Success clears the stored name and tells
 * NetworkPrompt. Failure passes the error data to NetworkPrompt along with OnRetryRequest, which
 * resends the same name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameSparks.Api.Requests;

public class LogInScreen : SceneSingleton<LogInScreen>
{
    [TermAttribute][SerializeField] private string usernameTakenTerm;
    [SerializeField] private Button confirmButton;
    [SerializeField] private TMP_InputField usernameInput;
    [SerializeField] private TextMeshProUGUI errorText;
    [SerializeField] private Image characterGraphic;
    [SerializeField] private Sprite normalGraphic;
    [SerializeField] private Sprite errorGraphic;

    public Text the_login_name;

    private string user_name;

    protected void Awake() {
        
    }

    private void OnDisable() {
    }

    public void OnTextEntryUpdated(string user_name_local)
    {
        // Stores the field's text on every change; this is the name sent on confirm and on retry.
        user_name = user_name_local;
    }

    public void OnConfirmPressed()
    {
        Singleton<GameSparksManager>.Instance.onRegistrationResponse += OnRegistrationResponse;
        Singleton<GameSparksManager>.Instance.RegisterNewPlayer(user_name, string.Empty);
    }

    private void OnRegistrationResponse(bool success, string error, GameSparks.Core.GSData errors)
    {
        Singleton<GameSparksManager>.Instance.onRegistrationResponse -= OnRegistrationResponse;
        if (success) {
            user_name = string.Empty;
            SceneSingleton<NetworkPrompt>.Instance.OnRegistrationSuccessful();
        }
        else {
            if (errors.ContainsKey("USERNAME")) {
            }

            SceneSingleton<NetworkPrompt>.Instance.OnRegistrationProblem(errors, OnRetryRequest);
        }
    }

    private void OnRetryRequest()
    {
        Singleton<GameSparksManager>.Instance.onRegistrationResponse += OnRegistrationResponse;
        Singleton<GameSparksManager>.Instance.RegisterNewPlayer(user_name, string.Empty);
    }
}
