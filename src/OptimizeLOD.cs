using UnityEngine;

public class optimizeLOD : MonoBehaviour {
    private int x = 0;

    public float dist = 10f;
    public int iupd = 1;

    public bool on = false;

    private GameObject[] g;
    private GameObject[] gd;
    private GameObject[] gr;
    private GameObject[] gb;

    private int a = 0;
    private int b = 0;
    private int c = 0;
    private void Awake(){
        g = GameObject.FindGameObjectsWithTag("gd");
        gd = GameObject.FindGameObjectsWithTag("dog");
        gb = GameObject.FindGameObjectsWithTag("bird");
    }
    void Update(){
        if (on) {
            for (int i = 0; i < iupd; i++) {
                //g-----------------------------------------------------------------
                x++;
                if (x >= g.Length) { x = 0; }
                if (g.Length > 0) {
                    if (Vector3.Distance(g[x].transform.position, transform.position) < dist) {
                        g[x].SetActive(true);
                    }else{ g[x].SetActive(false); }
                }
                //dog-----------------------------------------------------------------
                a++;
                b++;
                if (b >= gd.Length) { b = 0; }
                if (gd.Length > 0 && gd[b] != null) {
                    if (Vector3.Distance(gd[b].transform.position, transform.position) < dist / 1.5f) {
                        gd[b].SetActive(true);
                    } else { gd[b].SetActive(false); }
                }

                //bird-----------------------------------------------------------------
                c++;
                if (c >= gb.Length) { c = 0; }
                if (gb.Length > 0 && gb[c] != null) {
                    if (Vector3.Distance(gb[c].transform.position, transform.position) < dist / 1.5f) {
                        gb[c].SetActive(true);
                    } else { gb[c].SetActive(false); }
                }


            }
        }
    }
}
