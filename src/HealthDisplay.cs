/*
 * Shows one of five health sprites on the object's SpriteRenderer, which Awake caches before
 * setting the full-health image; each public method swaps in one stage's sprite.
 */
using UnityEngine;

public class HealthDisplay : MonoBehaviour {
    SpriteRenderer SR;
    public Sprite FullHealth, Health1, Health2, Health3, Health4;

    private void Awake() {
        SR = GetComponent<SpriteRenderer>();
        MaxHealth();
    }
    public void MaxHealth() {
        SR.sprite = FullHealth;
    }
    public void EightyHealth() {
        SR.sprite = Health1;
    }
    public void SixtyHealth() {
        SR.sprite = Health2;
    }
    public void FortyHealth() {
        SR.sprite = Health3;
    }
    public void TwentyHealth() {
        SR.sprite = Health4;
    }
}
