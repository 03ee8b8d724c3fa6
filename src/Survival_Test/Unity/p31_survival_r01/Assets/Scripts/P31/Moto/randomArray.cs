/*
 * Test menu with two buttons that pick a random number from 1 to 5; only the pickup button loads a
 * level.
 */
using UnityEngine;

public class randomArray : MonoBehaviour
{
    int pickupNum;
    int destinationNum;
    void OnGUI()
    {

        if (GUI.Button(new Rect(100, 200, 200, 50), "Random pickup number"))
        {
            // The integer `Random.Range` excludes its upper bound, so the result is 1 to 5.
            pickupNum = Random.Range(1, 6);
            print(pickupNum);
            Application.LoadLevel(pickupNum);
        }
        if (GUI.Button(new Rect(50, 100, 100, 50), "random destination number"))
        {
            destinationNum = Random.Range(1, 6);
            print(destinationNum);
        }
    }
}
