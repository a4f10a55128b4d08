/*
 * Pools ripple effects by coin type and starts them at a given position. Awake builds one list per
 * definition, parented here and inactive. GetRipples takes the first pooled ripple for the type,
 * or makes a new one, and sets OnRipplesFinished as its callback with the type as data. It then
 * moves the ripple to pos and starts it at once. The callback returns each finished ripple to its
 * type's list under this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExtraEffectsPoolManager : MonoBehaviour
{
    [SerializeField]
    private List<CoinRipplePoolDefinition> ripplePoolDefinitions;
    
    [System.Serializable]
    public class CoinRipplePoolDefinition : RipplesPoolDefinition
    {
        public CoinAddedToTrackEvent.COIN_TYPE coinType;
    }
    
    private Dictionary<CoinAddedToTrackEvent.COIN_TYPE, List<create_ripples>> dict = new Dictionary<CoinAddedToTrackEvent.COIN_TYPE, List<create_ripples>>();
    
    private void Awake()
    {
        create_ripples newRipples;
        
        for (int i = 0; i < ripplePoolDefinitions.Count; ++i)
        {
            List<create_ripples> currList = new List<create_ripples>();
            // Dictionary.Add throws on a duplicate key, so each coin type may appear in only one
            // definition.
            dict.Add(ripplePoolDefinitions[i].coinType, currList);
			
            for (int j = 0; j < ripplePoolDefinitions[i].ripplesCount; ++j)
            {
                newRipples = Instantiate(ripplePoolDefinitions[i].ripplesPrefab, transform);
                newRipples.gameObject.SetActive(false);
                currList.Add(newRipples);                
            }
        }
    }

    public create_ripples GetRipples(CoinAddedToTrackEvent.COIN_TYPE coinType, Vector3 pos)
    {
        create_ripples currentRipples;
		
        if (dict[coinType].Count > 0)
        {
            currentRipples = dict[coinType][0];
            dict[coinType].RemoveAt(0);
        }
        else
        {
            currentRipples = InstantiateNewRipples(coinType);
        }

        currentRipples.SetRipplesFinishedFunction(OnRipplesFinished, coinType);

        // The position is set before Activate, whose SetParent keeps world position, so the ripple
        // stays at pos when moved under the level.
        currentRipples.transform.position = pos;
        currentRipples.Activate();
        currentRipples.gameObject.SetActive(true);
        
        return currentRipples;
    }

    private create_ripples InstantiateNewRipples(CoinAddedToTrackEvent.COIN_TYPE coinType)
    {
        create_ripples currentRipples = null;
        
        for (int i = 0; i < ripplePoolDefinitions.Count; ++i)
        {
            if (ripplePoolDefinitions[i].coinType == coinType)
            {
                currentRipples = Instantiate(ripplePoolDefinitions[i].ripplesPrefab);
                break;
            }
        }

        return currentRipples;
    }

    private void OnRipplesFinished(create_ripples ripples, object coinType) {
        dict[(CoinAddedToTrackEvent.COIN_TYPE)coinType].Add(ripples);
        // Passing false keeps local values rather than the world position. This is harmless
        // because the next GetRipples sets the position again.
        ripples.transform.SetParent(transform, false);
    }
}
