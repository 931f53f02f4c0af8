/*
 * Records the last trigger the player entered in colobj and coltag, which PlayerController reads
 * when attacking and eating. Leaving any trigger clears both. Cars knock the player back and cost
 * 5 health, coins are counted and removed, and a MedKit is eaten automatically after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTriggerCollider : MonoBehaviour {

    public Rigidbody rb;
    public string coltag;
    public GameObject colobj;

    private void OnTriggerEnter(Collider col) {
        if (col.gameObject != null) {
            colobj = col.gameObject;
            coltag = col.gameObject.tag;
            if (col.gameObject.tag == "car") {
                Vector3 direction = transform.position - col.transform.position;
                // Pushes the player away from the car at speed 20.
                rb.velocity = direction.normalized * 20f;
                GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 5;
            }
            if (col.gameObject.tag == "coin") {
                GameObject.Find("GameManager").GetComponent<PlayerController>().counterCoin++;
                GameObject.Find("GameManager").GetComponent<PlayerController>().SoundPlay("soundCoin");
                Destroy(col.gameObject);
            }
            if (coltag == "food" && colobj.name == "MedKit") {
                StartCoroutine("StartEat");
            }

        } else {
            coltag = "null";
        }
    }

    /// <summary>
    /// Clears the record whichever collider leaves, even if another is still inside.
    /// </summary>
    private void OnTriggerExit(Collider col) {
        colobj = null;
        coltag = "null";
    }

    IEnumerator StartEat() {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("GameManager").GetComponent<PlayerController>().PlayerFood();
    }
}
