using UnityEngine;

// The player; its rig holds the weapon bone at child 0/0/2/0. Its movement is not in this project.
public class PlayerMoving : MonoBehaviour
{
    public static PlayerMoving instance;

    private void Awake()
    {
        // Scene.Throw starts each throw here, so the newest player is used.
        instance = this;
    }
}
