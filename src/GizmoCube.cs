/*
 * Draws a wire cube with the object's position and scale when it is selected in the editor.
 */
using UnityEngine;

public class GizmoCube : MonoBehaviour {

    void OnDrawGizmosSelected() {
        Gizmos.DrawWireCube(transform.position, transform.localScale);
    }
}
