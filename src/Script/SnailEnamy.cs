using UnityEngine;

// An enemy's script; its movement is not in this project.
public class SnailEnamy : MonoBehaviour
{
}
