/*
 * Draws a line from a fixed point to Luoicau each frame and swings this object about the z axis.
 */
using UnityEngine;
using UnityEngine.UI;


public class TestLuoicau : MonoBehaviour
{
    LineRenderer line;
    public Transform Luoicau;
    public TypeAction typeAction;
    public float speed = 5.0f;
    public float angleMax = 70.0f;

    void Start()
    {
        line = GetComponent<LineRenderer>();
        line.sortingOrder = 1;
    }

    void Update()
    {
        line.SetPosition(0, new Vector3(1.0f, 4.41f, 0));
        line.SetPosition(1, Luoicau.position);
    }

    void FixedUpdate()
    {
        if (speed > 0 && typeAction == TypeAction.DIDONG)
        {
            // Sine swing between -angleMax and +angleMax; a speed of 5 gives one full cycle about
            // every 1.26 seconds.
            this.transform.rotation = Quaternion.Euler(0.0f, 0.0f, Mathf.Sin(Time.time * speed) * angleMax);
        }
    }
}
