/*
 * Trigger that sends Morir to any Player-tagged collider entering it, killing the player at once.
 */
using UnityEngine;

public class JugadorSobreGris : MonoBehaviour
{
    void Start ()
    {
    }

    void Update ()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.SendMessage("Morir");
        }
    }
}
