/*
 * Pushes a player that hits the platform with a random force, mostly upward (100 to 299) with
 * small sideways and forward jitter (-10 to 9).
 */
using UnityEngine;

public class BounsesPlatforms : MonoBehaviour {

    private Rigidbody rb;

    // Use this for initialization
    void Start () {
        rb = GetComponent<Rigidbody>();
    }

    void OnCollisionEnter (Collision coll) {
        if (coll.gameObject.CompareTag("Player")) {
            Vector3 rndForse = new Vector3(Random.Range(-10,10), Random.Range(100, 300), Random.Range(-10, 10));
            coll.gameObject.GetComponent<Rigidbody>().AddForce(rndForse);
        }
    }
}
