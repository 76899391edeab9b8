/*
 * Keeps the score in a singleton set on Awake; ShowStarMove adds the points and logs the position
 * and the new total.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    private static ItemManager instance;
    public static ItemManager Instance { get { return instance; } }
    public int score;

    private void Awake()
    {
        instance = this;
    }

    public void ShowStarMove(Vector3 position, int point, int type)
    {
        score += point;
        Debug.Log("star +" + point + " at " + position + ", score " + score);
    }
}
