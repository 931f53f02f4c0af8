/*
 * Keeps only nearby tagged objects active, in order to lighten the scene around this object. Awake
 * collects the objects tagged "gd", "dog" and "bird" once. While `on` is true, each frame takes
 * `iupd` steps, and each step checks the next object of each group in turn. An object is switched
 * on inside its radius and off outside it. A sweep of the whole scene is therefore spread over
 * many frames.
 */
using UnityEngine;

public class optimizeLOD : MonoBehaviour {
    private int gdIndex = 0;

    /// <summary>
    /// Radius for "gd" objects. Dogs and birds use dist / 1.5, so the default 10 gives them about
    /// 6.67.
    /// </summary>
    public float dist = 10f;
    /// <summary>
    /// Objects checked per group each frame. With 200 "gd" objects and iupd 1, a full sweep takes
    /// 200 frames.
    /// </summary>
    public int iupd = 1;

    public bool on = false;

    private GameObject[] gdObjects;
    private GameObject[] dogObjects;
    private GameObject[] gr;
    private GameObject[] birdObjects;

    private int a = 0;
    private int dogIndex = 0;
    private int birdIndex = 0;
    private void Awake(){
        // Only objects that are active and tagged at Awake are found. Objects this script later
        // deactivates stay in the arrays, so they can be switched back on, but objects spawned
        // afterwards are never managed.
        gdObjects = GameObject.FindGameObjectsWithTag("gd");
        dogObjects = GameObject.FindGameObjectsWithTag("dog");
        birdObjects = GameObject.FindGameObjectsWithTag("bird");
    }
    void Update(){
        if (on) {
            for (int i = 0; i < iupd; i++) {
                //gd----------------------------------------------------------------
                gdIndex++;
                // The index moves before the check, so the first step visits index 1 and index 0
                // comes after the wrap. An empty array resets the index to 0 and the guard below
                // skips it.
                if (gdIndex >= gdObjects.Length) { gdIndex = 0; }
                if (gdObjects.Length > 0) {
                    if (Vector3.Distance(gdObjects[gdIndex].transform.position, transform.position) < dist) {
                        gdObjects[gdIndex].SetActive(true);
                    }else{ gdObjects[gdIndex].SetActive(false); }
                }
                //dog-----------------------------------------------------------------
                a++;
                dogIndex++;
                if (dogIndex >= dogObjects.Length) { dogIndex = 0; }
                // Destroyed dogs compare equal to null and are skipped, while the index still
                // moves on.
                if (dogObjects.Length > 0 && dogObjects[dogIndex] != null) {
                    if (Vector3.Distance(dogObjects[dogIndex].transform.position, transform.position) < dist / 1.5f) {
                        dogObjects[dogIndex].SetActive(true);
                    } else { dogObjects[dogIndex].SetActive(false); }
                }

                //bird-----------------------------------------------------------------
                birdIndex++;
                if (birdIndex >= birdObjects.Length) { birdIndex = 0; }
                if (birdObjects.Length > 0 && birdObjects[birdIndex] != null) {
                    if (Vector3.Distance(birdObjects[birdIndex].transform.position, transform.position) < dist / 1.5f) {
                        birdObjects[birdIndex].SetActive(true);
                    } else { birdObjects[birdIndex].SetActive(false); }
                }


            }
        }
    }
}
