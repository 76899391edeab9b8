/*
 * A singleton set on Awake that holds the kill count nowenmylength.
 */
using UnityEngine;

public class Uimanager : MonoBehaviour
{
    public static Uimanager instance;
    public int nowenmylength;

    private void Awake()
    {
        instance = this;
    }
}
