/*
 * Draws at sorting order 5 and hides itself two seconds after activation; TimeLife is reset so the
 * star can be shown again.
 */
using UnityEngine;

public class DoneStar : MonoBehaviour {
    public float TimeLife;
    void Start()
    {
        this.GetComponent<Renderer>().sortingOrder = 5;
    }
    void Update()
    {
        TimeLife += Time.deltaTime;
        if (TimeLife>2)
        {
            this.gameObject.SetActive(false);
            TimeLife = 0;
        }
    }

}
