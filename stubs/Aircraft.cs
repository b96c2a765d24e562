// Stand-in for the flight-physics asset's Aircraft: no flight model, it reads the plane's speed and
// height off its rigidbody and position.
using UnityEngine;

public class Aircraft : MonoBehaviour {
	public float GetAirspeedKnots() { return rigidbody.velocity.magnitude * 1.94384f; }
	
	public float GetAltitude() { return transform.position.y; }
}
