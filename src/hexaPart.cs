/*
 * Tints its sprite translucent green while this corner is on and the linked arrow reports stick,
 * and otherwise restores the color read at Start.
 */
using UnityEngine;

public class hexaPart : MonoBehaviour {
    private SpriteRenderer sprite;
    public bool on = true;
    public DynamicArrow1 dyArrow;
    private Color orinColor, color;

    void Start() {
        sprite = GetComponent<SpriteRenderer>();
        orinColor = sprite.color;
    }

    void Update() {
        if (on && dyArrow.stick) {
            sprite.color = new Color(0.3f,0.9f,0.3f,0.7f);
        }
        else
            sprite.color = orinColor;
    } 
}
