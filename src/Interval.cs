/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Interval : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
