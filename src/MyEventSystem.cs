/*
 * Keeps a single EventSystem: the first one enabled becomes current and moves to the scene root,
 * while later ones destroy themselves.
 */
using UnityEngine.EventSystems;

public class MyEventSystem : EventSystem
{
    protected override void OnEnable()
    {
        if (EventSystem.current == null)
        {
            base.OnEnable();
            EventSystem.current = this;
            transform.parent = null;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
