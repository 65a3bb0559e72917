/*
 * Holds inspector settings only: a number, a prefab and a parent.
 */
using UnityEngine;

public class PlacementTool : MonoBehaviour
{
    public int pr;
    public GameObject prefabSpawn;
    public Transform parent;
}
