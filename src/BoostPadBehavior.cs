/*
 * Plays a sound and launches the player along the pad's local up direction when the player enters
 * this trigger.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(AudioSource))]
public class BoostPadBehavior : MonoBehaviour
{
    [SerializeField]
    private AudioClip boostSFX;

    private AudioSource audioSource;

    [SerializeField]
    private float boostPower = 20f;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == Tags.Player)
        {
            audioSource.PlayOneShot(boostSFX);
            Rigidbody2D rb2d = collider.GetComponent<Rigidbody2D>();

            // Replaces the current velocity rather than adding to it; with boostPower 20, the
            // speed becomes exactly 20 units per second.
            rb2d.velocity = boostPower * transform.up;
        }
    }
}
