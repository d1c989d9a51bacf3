/*
 * Spins the object around its own forward axis every frame and caches its AudioSource when it
 * starts.
 */
using UnityEngine;
 
[System.Serializable]
public partial class rotation : MonoBehaviour {
	public AudioSource source;

	public rotation() {
	}

	public virtual void Start() {
		source =  this.GetComponent<AudioSource>();
	}

	public virtual void Update() {
		// Turns 90 degrees per second regardless of frame rate, so a 0.02-second frame turns it
		// 1.8 degrees.
		transform.Rotate(90.0f*Vector3.forward*Time.deltaTime);
	}

	public virtual void OnCollisionEnter(Collision coll) {
	}

	public virtual void Main() {
	}
}
