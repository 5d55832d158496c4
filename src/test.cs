/*
 * Scrolls this renderer's main texture sideways, offset by elapsed time each frame.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(Time.time, 0);
    }
}
