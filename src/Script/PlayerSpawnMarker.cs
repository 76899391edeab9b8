using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;

/// <summary>
/// Has no behaviour of its own; both Unity callbacks are empty.
/// </summary>
public class PlayerSpawnMarker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
