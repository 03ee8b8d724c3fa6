/*
 * Exposes four boolean flags for the inspector; Start and OnGui have empty bodies.
 */
using UnityEngine;
using Application = UnityEngine.Application;

public class TestScenes : MonoBehaviour
{  
    public bool isMenu;
    public bool isLF;
    public bool isLC;
    public bool isIngame;
    // Use this for initialization
    void Start () {
}
 
    void OnGui () {
       
    }
}
