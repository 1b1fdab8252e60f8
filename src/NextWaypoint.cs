/*
 * Acts as a trigger zone that retargets an entering CAR-tagged car's AI toward the Next transform.
 */
using UnityEngine;

using UnityStandardAssets.Vehicles.Car;

public class NextWaypoint : MonoBehaviour {
    public Transform Previous, Next;

    bool once;

    void Start () {
        once = true;
	}

    void Update() {
	
	}

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("CAR") && once) {
            // The CarAIControl must be on the same object as the entering collider.
            other.GetComponent<CarAIControl>().SetTarget(Next);
        }
    }
}
