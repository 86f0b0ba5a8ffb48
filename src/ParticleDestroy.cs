/*
 * Destroys its GameObject on the first frame its particle system is not playing.
 */
using UnityEngine;

public class ParticleDestroy : MonoBehaviour {

	public void Update () {
		if (!particleSystem.isPlaying) {
			Destroy(gameObject);
		}
	}

}
