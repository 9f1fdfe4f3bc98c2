/*
 * Exposes a list of hero prefabs through a static Instance assigned in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroPrefabs : MonoBehaviour {

    public static HeroPrefabs Instance;
    public List<GameObject> heroPrefabs;
	
    void Awake(){
        Instance = GetComponent<HeroPrefabs>();
    }

}
