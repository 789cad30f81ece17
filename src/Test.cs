/*
 * Empty MonoBehaviour; its Start and Update contain no code.
 */
using UnityEngine;

public class Test : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
