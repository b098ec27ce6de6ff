/*
 * Scrolls the attached SpriteCycle by the target's x times factor.x and sets its own local y to
 * the target's y times factor.y. When no target is set, it uses the main camera.
 */
using UnityEngine;

[ExecuteInEditMode][RequireComponent(typeof(SpriteCycle))]
public class SpriteCycleParallax : MonoBehaviour {

	public Transform target;

	public Vector2 factor;

	private SpriteCycle spriteCicle;

	void Awake() {

		spriteCicle = GetComponent<SpriteCycle>();

	}

	void Start() {

		if(!target && Camera.main)
			target = Camera.main.transform;

	}

	void Update() {

		if(target && spriteCicle) {

			spriteCicle.position = target.position.x * factor.x;
			Vector3 pos = this.transform.localPosition;
			pos.y = target.position.y * factor.y;
			this.transform.localPosition = pos;
		}

	}

}
