/*
 * Destroys any object whose collider leaves this trigger volume.
 */
using UnityEngine;

public class destroyboundary : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        Destroy(other.gameObject);

    }
}
