using UnityEngine;
using System.Collections.Generic;

/*
    object pooler to keep all objects for new level in memory so that instantiation doesnt have to be done during game
    instead gets all number of potential platform objects setup ahead of time, and then activates object big pool
    setting primary gameobjects to false

*/


public class OBJECT_POOLER : MonoBehaviour
{
	public static OBJECT_POOLER SharedInstance;
	public List<GameObject> pooledObjects; // all the games objects created for game during pooling
	public List<ObjectPoolItem> itemsToPool; // seems wierd handle
	public GameObject level_container;
	public GameObject parent;
	void Awake()
	{
		// Whichever pooler runs Awake last becomes the shared instance.
		SharedInstance = this;
	}
	// Use this for initialization
	void Start()
	{
		pooledObjects = new List<GameObject>();
		foreach (ObjectPoolItem item in itemsToPool)
		{
			
			for (int i = 0; i < item.amountToPool; i++)
			{
				GameObject obj = (GameObject)Instantiate(item.objectToPool);
				obj.SetActive(false);
				pooledObjects.Add(obj);

				// set parent and localscales
				obj.transform.SetParent(parent.transform,false);
			}
		}
	}

	public GameObject GetPooledObject(string tag)
	{
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			// An object counts as free only while inactive, so a caller must activate it before
			// asking again or it gets the same one back.
			if (!pooledObjects[i].activeInHierarchy && pooledObjects[i].tag == tag)
			{
				return pooledObjects[i];
			}
		}
		foreach (ObjectPoolItem item in itemsToPool)
		{
			if (item.objectToPool.tag == tag)
			{
				if (item.shouldExpand)
				{
					GameObject obj = (GameObject)Instantiate(item.objectToPool);
					obj.SetActive(false);
					pooledObjects.Add(obj);
					return obj;
				}
			}
		}
		// Null is returned when no free object has the tag and no expandable item matches it.
		return null;
	}

}
