/*
 * At Start, optionally flips this object's SpriteRenderer on each axis and sets its color to a
 * random blend of colorA and colorB.
 */
using UnityEngine;

public class RandomSpriteTweaks : MonoBehaviour {
    public bool randomFlipX;
    public bool randomFlipY;
    public Color colorA = Color.white;
    public Color colorB = Color.white;
    public bool randomizeColor = true;

	// Use this for initialization
	void Start () {
        SpriteRenderer rend = GetComponent<SpriteRenderer>();
        if (rend) {
            if (randomFlipX) {
                // Each flip is about an even chance.
                rend.flipX = Random.value > 0.5f;
            }
            if (randomFlipY) {
                rend.flipY = Random.value > 0.5f;
            }
            if (randomizeColor) {
                // One shared blend value keeps the color on the line between colorA and colorB:
                // with white and black, 0.25 gives (0.75, 0.75, 0.75, 1).
                float r = Random.value;
                rend.color = new Color(
                    Mathf.Lerp(colorA.r, colorB.r, r),
                    Mathf.Lerp(colorA.g, colorB.g, r),
                    Mathf.Lerp(colorA.b, colorB.b, r),
                    Mathf.Lerp(colorA.a, colorB.a, r)
                );
            }
        } else {
            Debug.LogWarning("There's no sprite renderer on this component! " + this.name);
        }
	}
}
