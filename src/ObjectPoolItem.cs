using UnityEngine;

/// <summary>
/// One OBJECT_POOLER entry: the object, how many copies to make ahead, and whether more may be made.
/// </summary>
[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int amountToPool;
    public bool shouldExpand;
}
