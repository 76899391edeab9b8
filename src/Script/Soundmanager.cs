/*
 * Holds only a static map-lock flag that is read without any instance.
 */
using UnityEngine;

public class Soundmanager : MonoBehaviour
{
    public static bool ismaplock;
}
