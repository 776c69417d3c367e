using UnityEngine;

public class camControl : MonoBehaviour {

    public GameObject playerBase;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float x2,z2;

        // Each frame closes deltaTime/0.1 of the gap, so a 0.01s frame moves 10% of the way;
        // height stays fixed at 2.5.
        x2 = transform.position.x + (playerBase.transform.position.x - transform.position.x) / .1f * Time.deltaTime;
        z2 = transform.position.z + (playerBase.transform.position.z - transform.position.z) / .1f * Time.deltaTime;

        transform.position = new Vector3(x2, 2.5f, z2);
	}
}
