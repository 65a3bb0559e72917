/*
 * Fades and removes its object: startInvoke lowers alpha by 0.075 every 0.1 s after 2 s, and
 * startCountDown destroys the object after the given time.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour {
    float alpha = 1.0f;
	
    public void startCountDown(float time)
    {
        Destroy(gameObject, time);
    }

public void startInvoke()
    {
        InvokeRepeating("fade", 2f,0.1f);
    }

    /// <summary>
    /// fades component
    /// </summary>
    void fade()
    {
        if (alpha > 0.01f)
        {
            alpha = alpha - 0.075f;
            transform.renderer.material.color = new Color(0.5921f, 0.0f, 0.20784f, alpha); 
        }
    }
}
