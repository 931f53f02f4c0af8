/*
 * Makes a breakable prop react to collisions. With changeGravity set, this body and the otherRb
 * bodies float until the first collision of any kind restores gravity to all of them. The first
 * hit from a playercat object plays one of three crash sounds, adds XP, spawns the popup text,
 * knocks the prop over and raises the vase or book counter according to its name.
 */
using UnityEngine;

public class OnColEnter : MonoBehaviour {
	public bool changeGravity;
	public Rigidbody[] otherRb;
	private Rigidbody rb;
	private int score;
	private bool broken;
	private int t;

	void Awake () {
		t=50;
		score=10;
		rb=GetComponent<Rigidbody>();
		if (changeGravity) {
			rb.useGravity=false;
			foreach(Rigidbody a in otherRb)a.useGravity=false;
		}
	}

	void Update () {
		if (t>0)t--;
	}

	void OnCollisionEnter(Collision col) {
		if ((changeGravity)&&(!rb.useGravity)) {
			foreach(Rigidbody a in otherRb)a.useGravity=true;
			rb.useGravity=true;
		}
		if ((!broken)&&(col.gameObject.CompareTag("playercat"))) {
			broken=true;
			// With integer arguments the maximum is excluded, so the sound number is 1, 2 or 3.
			int soundID=UnityEngine.Random.Range(1,4);
			GameObject.Find ("GameManager").GetComponent<PlayerController>().SoundPlay("soundCrash"+soundID);
			GameObject.Find ("GameManager").GetComponent<GameManager>().playerInfo.XP+=score;	
			Instantiate(GameObject.Find ("GameManager").GetComponent<PlayerController>().textMesh, gameObject.transform.position, gameObject.transform.rotation);
			rb.AddTorque(1000,0,1500);
			rb.AddForce(0,150,0);
			// The name must have at least two characters. Names starting with Va count as vases,
			// names starting with Bo count as books, and others count as neither.
			if ((name[0]=='V')&&(name[1]=='a'))	GameObject.Find ("GameManager").GetComponent<PlayerController>().counterVase++;
			else if ((name[0]=='B')&&(name[1]=='o'))	GameObject.Find ("GameManager").GetComponent<PlayerController>().counterBook++;
		}
	}
}
