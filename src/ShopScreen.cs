/*
 * Adds the pressed button's coin amount to save data, then raises an empty CoinsUpdatedEvent for
 * any listeners.
 */
using UnityEngine;

public class ShopScreen : PreGameUIScreen {
    public void OnCoinsButtonPressed(int coins)
    {
        ResourcesSingleton<SaveDataManager>.Instance.AddCoins(coins);
        EventsManager.Raise(new CoinsUpdatedEvent());
    }
}
public class CoinsUpdatedEvent : GameEvent
{
    
}
