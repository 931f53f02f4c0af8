/*
 * Holds the object for 6 s, slides it up at 230 units per second, then destroys it at 10 s.
 */
using UnityEngine;

public class TutorSc : MonoBehaviour
{
    float t;

    private void Update() {
        t+=Time.deltaTime;
        if (t > 6f)
        {
            transform.localPosition +=new Vector3(0,230 * Time.deltaTime,0);
        }
        if (t > 10f) {
            Destroy(gameObject);
        }
    }
}
