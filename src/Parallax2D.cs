/*
 * Moves a background layer from its start position by the player's position divided per axis, so
 * larger divisors move it less.
 */
using UnityEngine;

public class Parallax2D : MonoBehaviour {
    public Transform player;
    public float layerOffsetX;
    public float layeerY;
    public Vector3 orgPos;
	// Use this for initialization
	void Start () {
        orgPos = transform.position;
	}
	
    void LateUpdate() {
        Vector3 tmp = player.position;
        
        if (layerOffsetX >= 1)
        {
            transform.position = orgPos + new Vector3(tmp.x / layerOffsetX, tmp.y / layeerY, 0f);
        }
        else
        {
            // Below 1 the vertical shift is inverted: with layeerY 2 and player y 4, the layer
            // moves down 2.
            transform.position = orgPos + new Vector3(tmp.x / layerOffsetX, 0 - tmp.y / layeerY, 0f);
        }
        
    }
}
