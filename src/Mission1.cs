/*
 * A stain that fades by 0.1 alpha each time the tool enters its trigger. When fully clear, it
 * decrements the tool's mission count, shows the star, records itself as deleted and is destroyed.
 */
using UnityEngine;

public class Mission1 : MonoBehaviour {
    public GameObject tool;
    public GameObject doneStar;
    public GameObject bubble;
    float tranparent = 1;
    private Color _newColor;
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        _newColor = Color.white;
        _newColor.a = tranparent;
        GetComponent<SpriteRenderer>().material.color = _newColor;

        if (tranparent <= 0)
        {
            foreach (DataManager a in GameStatic.nhiemvu)
            {
                if (a.missionName == tool.name)
                {
                    a.number -= 1;
                    if (a.number <= 0)
                    {
                        GameStatic.Done_mission = true;
                    }
                   
                    // Resetting TimeLife restarts the star's two-second display even if it is
                    // already showing.
                    doneStar.GetComponent<DoneStar>().TimeLife = 0;
                    doneStar.SetActive(true);
                    doneStar.transform.position = transform.position;
                    bubble.gameObject.SetActive(false);
					// Recording the name lets GameController destroy this object again when the
					// level is reopened without a reset.
					GameStatic.DeletedObject.Add(new DeletedList(this.gameObject.name,1));
                    Destroy(this.gameObject);
                    break;
                }
            }
        } 
	}
    void OnTriggerEnter2D(Collider2D colli)
    {
        if(colli.name == tool.name)
        {
            tranparent -= 0.1f;
            bubble.transform.position = transform.position;
            bubble.SetActive(true);
        }
    }
}
