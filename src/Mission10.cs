/*
 * When the named tool enters its trigger, this object counts once against that tool's mission and
 * swaps the tool for a second one. It then slides right for one second before being destroyed and
 * restoring the first tool.
 */
using UnityEngine;

public class Mission10 : MonoBehaviour {
    public Transform Tool,Tool_2nd;
    private bool _trig;
    public GameObject doneStar;
    private float _time;

	void Start () {
	
	}
	
	void Update () {
        if (_trig)
        {
            _time += Time.deltaTime;
            // At 2 units per second, the object travels about 2 units before removal.
            transform.Translate(Vector3.right*Time.deltaTime*2);
            if (_time > 1)
            {
                Tool.gameObject.SetActive(true);
                
                Destroy(this.gameObject);
            }
        }
	}

    void OnTriggerEnter2D(Collider2D colli)
    {
        if (Tool.name == colli.name)
        {
            foreach (DataManager a in GameStatic.nhiemvu)
            {
                if (a.missionName == Tool.name)
                {
                    a.number -= 1;
					// The deletion is recorded at the hit itself, so a reopened level destroys
					// this object even if it was still sliding.
					GameStatic.DeletedObject.Add(new DeletedList(this.gameObject.name,1));
                    if (a.number <= 0)
                    {
                        GameStatic.Done_mission = true;
                    }
                    break;
                }
            }
            this.Tool.gameObject.SetActive(false);
            this.Tool_2nd.gameObject.SetActive(true);
            _trig = true;
            doneStar.GetComponent<DoneStar>().TimeLife = 0;
            doneStar.SetActive(true);
            doneStar.transform.position = transform.position;
        }
    }
}
