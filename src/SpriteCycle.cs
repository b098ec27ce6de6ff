/*
 * Lays sprites end to end and scrolls them as a repeating strip. Setting position shifts every
 * sprite by position modulo the strip's width, and any sprite that leaves the strip wraps to its
 * other end.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour {

	[Range(0, 1)]
	public float offset = 0;

	private float mPosition;

	public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();

	private float totalWidth = 1f;

	void Awake() {

		position = 0;

	}

	void OnValidate() {

		position = 0;

	}

	public float position {

		get {
			return mPosition;
		}

		set {

			// Dividing by the x scale keeps the scroll in world units.
			float div = this.transform.localScale.x;

			mPosition = value;

			if(div > 0)
				mPosition /= div;

			Vector3 pos = Vector3.zero;

			totalWidth = 0;

			for(int i = 0; i < spriteRenderers.Count; i++) {

				SpriteRenderer sr = spriteRenderers[i];

				if(sr && sr.sprite) {

					sr.transform.localPosition = pos;

					pos.x += sr.sprite.bounds.size.x;

					totalWidth += sr.sprite.bounds.size.x;

				}

			}

			// With sprites 2 and 3 wide (placed at 0 and 2, total 5) and a position of 9, mod is
			// 4. The first sprite moves to 4, and the second moves to 6, which wraps to 1.
			float mod = mPosition % totalWidth;

			for(int i = 0; i < spriteRenderers.Count; i++) {

				SpriteRenderer sr = spriteRenderers[i];

				if(sr && sr.sprite) {

					Vector3 t = sr.transform.localPosition + Vector3.right * mod;

					if(t.x <= -sr.sprite.bounds.size.x)
						t.x += totalWidth;
					else if(t.x > totalWidth)
						t.x -= totalWidth;

					t.x -=  offset * totalWidth ;

					sr.transform.localPosition = t;

				}

			}

		}

	}
    
}
