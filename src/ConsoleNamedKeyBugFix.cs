/*
 * Draws a named text field on every GUI pass. It is zero-sized, off-screen and has a zero length
 * limit, so it gives a focusable control that cannot be seen or typed into.
 */
using UnityEngine;



public class ConsoleNamedKeyBugFix : MonoBehaviour
{


    void OnGUI()
    {
        // The object's hash code gives each instance its own control name.
        var controlName = gameObject.GetHashCode().ToString();
        
        GUI.SetNextControlName(controlName);

        
        var rect = new Rect(-10f, -10f, 0f, 0f);
        GUI.TextField(rect, string.Empty, 0);
    }
}
